/*
 * Holds each particl column name as a string equal to its field name; the set includes NUMENR_XX,
 * ACTIVE_XX, ORDRES_XX, QCREAT_XX and QMODIF_XX, which pappell also carries, plus CODAPP_AP, which
 * pappell and papptre expose with the same value.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of particl, as written.
/// </summary>
public static class ParticlFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ACTIVE_XX = "ACTIVE_XX";
    public static readonly string ANNDRT_AR = "ANNDRT_AR";
    public static readonly string ANNPHY_AR = "ANNPHY_AR";
    public static readonly string CNTPRS_AR = "CNTPRS_AR";
    public static readonly string CODAPP_AP = "CODAPP_AP";
    public static readonly string CODART_AR = "CODART_AR";
    public static readonly string CODCAA_CA = "CODCAA_CA";
    public static readonly string CODDEN_DM = "CODDEN_DM";
    public static readonly string CODEMP_EM = "CODEMP_EM";
    public static readonly string CODFAR_FA = "CODFAR_FA";
    public static readonly string CODGTR_GT = "CODGTR_GT";
    public static readonly string CODSTD_SD = "CODSTD_SD";
    public static readonly string CODUNI_UF = "CODUNI_UF";
    public static readonly string FACTUR_AR = "FACTUR_AR";
    public static readonly string GSTCSO_AR = "GSTCSO_AR";
    public static readonly string LIBART_AR = "LIBART_AR";
    public static readonly string LIBFAC_AR = "LIBFAC_AR";
    public static readonly string LIBRED_AR = "LIBRED_AR";
    public static readonly string LOTDRT_AR = "LOTDRT_AR";
    public static readonly string LOTPHY_AR = "LOTPHY_AR";
    public static readonly string ORDRES_XX = "ORDRES_XX";
    /// <summary>
    /// PART01_AR through PART15_AR form a run of fifteen names with a two-digit, zero-padded
    /// number, so a name built from an index must be padded to match: index 7 gives PART07_AR,
    /// while PART7_AR matches none of them, and indexes above 15 have no entry.
    /// </summary>
    public static readonly string PART01_AR = "PART01_AR";
    public static readonly string PART02_AR = "PART02_AR";
    public static readonly string PART03_AR = "PART03_AR";
    public static readonly string PART04_AR = "PART04_AR";
    public static readonly string PART05_AR = "PART05_AR";
    public static readonly string PART06_AR = "PART06_AR";
    public static readonly string PART07_AR = "PART07_AR";
    public static readonly string PART08_AR = "PART08_AR";
    public static readonly string PART09_AR = "PART09_AR";
    public static readonly string PART10_AR = "PART10_AR";
    public static readonly string PART11_AR = "PART11_AR";
    public static readonly string PART12_AR = "PART12_AR";
    public static readonly string PART13_AR = "PART13_AR";
    public static readonly string PART14_AR = "PART14_AR";
    public static readonly string PART15_AR = "PART15_AR";
    /// <summary>
    /// Like the other fields, PDSBRT_AR and PDSNET_AR are static readonly, so they are fixed once
    /// the class initializes and callers cannot reassign them.
    /// </summary>
    public static readonly string PDSBRT_AR = "PDSBRT_AR";
    public static readonly string PDSNET_AR = "PDSNET_AR";
    public static readonly string QCREAT_XX = "QCREAT_XX";
    public static readonly string QMODIF_XX = "QMODIF_XX";
    public static readonly string STDART_AR = "STDART_AR";
}
