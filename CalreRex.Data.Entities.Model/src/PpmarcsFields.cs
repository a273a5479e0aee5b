/*
 * Names the ppmarcs columns in forty-two static readonly strings. Each value is equal to its own
 * field name, with NUMENR_XX first and the other forty-one in ordinal alphabetical order.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of ppmarcs, as written.
/// </summary>
public static class PpmarcsFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    public static readonly string CAPACI_MA = "CAPACI_MA";
    /// <summary>
    /// CODAPP_AP has the same text as the CODAPP_AP fields of PordfacFields and PrendtdFields, and
    /// CODCEP_CE and CODCOM_CO below match PsurfacFields.
    /// </summary>
    public static readonly string CODAPP_AP = "CODAPP_AP";
    public static readonly string CODCEN_CN = "CODCEN_CN";
    public static readonly string CODCEP_CE = "CODCEP_CE";
    public static readonly string CODCOM_CO = "CODCOM_CO";
    /// <summary>
    /// CODDEN_DM is shared word for word with PprorecFields, PprovaaFields, PprovacFields and
    /// PsurfacFields.
    /// </summary>
    public static readonly string CODDEN_DM = "CODDEN_DM";
    public static readonly string CODFRA_FR = "CODFRA_FR";
    public static readonly string CODNOT_NQ = "CODNOT_NQ";
    public static readonly string CODPRE_PR = "CODPRE_PR";
    /// <summary>
    /// DATDBR, DATDEB, DATDPS, DATFIN and DATFPS each have a HEU counterpart further down with the
    /// same three letters before the suffix, from HEUDBR_MA to HEUFPS_MA.
    /// </summary>
    public static readonly string DATDBR_MA = "DATDBR_MA";
    public static readonly string DATDEB_MA = "DATDEB_MA";
    public static readonly string DATDPS_MA = "DATDPS_MA";
    public static readonly string DATFIN_MA = "DATFIN_MA";
    public static readonly string DATFPS_MA = "DATFPS_MA";
    public static readonly string DEGREM_MA = "DEGREM_MA";
    public static readonly string EDIFMA_MA = "EDIFMA_MA";
    public static readonly string ETATMA_MA = "ETATMA_MA";
    public static readonly string HEUDBR_MA = "HEUDBR_MA";
    public static readonly string HEUDEB_MA = "HEUDEB_MA";
    public static readonly string HEUDPS_MA = "HEUDPS_MA";
    public static readonly string HEUFIN_MA = "HEUFIN_MA";
    public static readonly string HEUFPS_MA = "HEUFPS_MA";
    public static readonly string LIBMAR_MA = "LIBMAR_MA";
    public static readonly string LOTREF_MA = "LOTREF_MA";
    public static readonly string MAJDEN_MA = "MAJDEN_MA";
    public static readonly string MAJDST_MA = "MAJDST_MA";
    public static readonly string MODCRU_MA = "MODCRU_MA";
    /// <summary>
    /// NOMARC_MA is also the text of PpmaracFields.NOMARC_MA.
    /// </summary>
    public static readonly string NOMARC_MA = "NOMARC_MA";
    /// <summary>
    /// PART01_MA to PART05_MA form a run of five numbered columns, and PrubriqFields has the same
    /// run with the _RU suffix.
    /// </summary>
    public static readonly string PART01_MA = "PART01_MA";
    public static readonly string PART02_MA = "PART02_MA";
    public static readonly string PART03_MA = "PART03_MA";
    public static readonly string PART04_MA = "PART04_MA";
    public static readonly string PART05_MA = "PART05_MA";
    /// <summary>
    /// QTECAI_LO, QTELIV_LO and the later TYPLIV_LO carry the _LO suffix rather than _MA, even
    /// though they sit in this class.
    /// </summary>
    public static readonly string QTECAI_LO = "QTECAI_LO";
    public static readonly string QTELIV_LO = "QTELIV_LO";
    public static readonly string REFMAR_MA = "REFMAR_MA";
    public static readonly string TYPLIV_LO = "TYPLIV_LO";
    public static readonly string VOLBRB_MA = "VOLBRB_MA";
    public static readonly string VOLMAR_MA = "VOLMAR_MA";
    public static readonly string VOLREB_MA = "VOLREB_MA";
}
