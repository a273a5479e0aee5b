/*
 * Provides the pbplots column names as static readonly strings, each holding the exact text of its
 * identifier. Most names are upper case with a two-letter ending after the underscore. The few
 * that break that pattern are kept exactly as written, because a lookup by text only matches the
 * spelling stored here. NUMENR_XX leads and the others follow alphabetically.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pbplots, as written.
/// </summary>
public static class PbplotsFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    /// <summary>
    /// Batch is mixed case and has no underscore ending, unlike its neighbours; its value is the
    /// same five letters, "Batch", so code comparing names by exact text must use this casing.
    /// </summary>
    public static readonly string Batch = "Batch";
    public static readonly string CAPACI_LO = "CAPACI_LO";
    public static readonly string CODBSC_BC = "CODBSC_BC";
    public static readonly string CODCEN_CN = "CODCEN_CN";
    public static readonly string CODCEP_CE = "CODCEP_CE";
    public static readonly string CODCOM_CO = "CODCOM_CO";
    public static readonly string CODDEN_DM = "CODDEN_DM";
    public static readonly string CODNOT_NQ = "CODNOT_NQ";
    public static readonly string CODRGC_RC = "CODRGC_RC";
    public static readonly string DATFIN_LO = "DATFIN_LO";
    public static readonly string DATLOT_LO = "DATLOT_LO";
    public static readonly string HEUFIN_LO = "HEUFIN_LO";
    public static readonly string HEULOT_LO = "HEULOT_LO";
    public static readonly string LEDITE_LO = "LEDITE_LO";
    public static readonly string LIBLOT_LO = "LIBLOT_LO";
    /// <summary>
    /// LIGTRV_LQ and NUMLIG_LQ end in _LQ while many names here end in _LO; the ending is part of
    /// the value, so it cannot be made uniform without changing the text callers receive.
    /// </summary>
    public static readonly string LIGTRV_LQ = "LIGTRV_LQ";
    public static readonly string MAJDST_LO = "MAJDST_LO";
    public static readonly string NOMARC_MA = "NOMARC_MA";
    public static readonly string NUMLIG_LQ = "NUMLIG_LQ";
    public static readonly string NUMLOT_LO = "NUMLOT_LO";
    public static readonly string PART01_LO = "PART01_LO";
    public static readonly string PART02_LO = "PART02_LO";
    public static readonly string PART03_LO = "PART03_LO";
    public static readonly string PART04_LO = "PART04_LO";
    public static readonly string PART05_LO = "PART05_LO";
    public static readonly string QCREAT_XX = "QCREAT_XX";
    public static readonly string QMODIF_XX = "QMODIF_XX";
    public static readonly string QTECAI_LO = "QTECAI_LO";
    public static readonly string QTELIV_LO = "QTELIV_LO";
    public static readonly string REFLOT_LO = "REFLOT_LO";
    public static readonly string TYPLIV_LO = "TYPLIV_LO";
    public static readonly string TYPLOT_LO = "TYPLOT_LO";
}
