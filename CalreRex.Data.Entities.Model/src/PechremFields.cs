/*
 * Collects the pechrem column names as static readonly strings that repeat their identifiers,
 * NUMENR_XX first and the others sorted. The _ER names are interleaved with names that carry other
 * endings, such as _BQ, _DR and _RD, because the sort uses the whole name.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pechrem, as written.
/// </summary>
public static class PechremFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string CODMRG_MR = "CODMRG_MR";
    public static readonly string CODSOC_SO = "CODSOC_SO";
    public static readonly string CODVNT_VR = "CODVNT_VR";
    public static readonly string CPTSOC_BQ = "CPTSOC_BQ";
    public static readonly string CPTTIE_BQ = "CPTTIE_BQ";
    public static readonly string DATECH_ER = "DATECH_ER";
    public static readonly string ECHRGL_ER = "ECHRGL_ER";
    public static readonly string IDTDRT_DR = "IDTDRT_DR";
    public static readonly string IDTECR_ER = "IDTECR_ER";
    public static readonly string IDTETI_CR = "IDTETI_CR";
    public static readonly string IDTRDE_RD = "IDTRDE_RD";
    public static readonly string MNTNET_ER = "MNTNET_ER";
    /// <summary>
    /// TIEACH_ER, TIEECH_ER, TIEFAC_ER and TIEPRS_ER differ only in their middle letters, so a
    /// mistaken choice compiles and returns another column's text.
    /// </summary>
    public static readonly string TIEACH_ER = "TIEACH_ER";
    public static readonly string TIEECH_ER = "TIEECH_ER";
    public static readonly string TIEFAC_ER = "TIEFAC_ER";
    public static readonly string TIEPRS_ER = "TIEPRS_ER";
    public static readonly string TYPEAV_ER = "TYPEAV_ER";
    public static readonly string TYPECH_ER = "TYPECH_ER";
    public static readonly string TYPTIE_ER = "TYPTIE_ER";
}
