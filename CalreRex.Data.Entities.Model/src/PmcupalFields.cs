/*
 * Holds the 29 pmcupal column names as static readonly strings matching their identifiers,
 * NUMENR_XX first and the rest sorted. Most end in _MP. The others, such as CODCOM_CO and
 * IDENTP_SU, keep the endings they carry elsewhere in these classes.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pmcupal, as written.
/// </summary>
public static class PmcupalFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    public static readonly string CENARR_MP = "CENARR_MP";
    public static readonly string CENDEP_MP = "CENDEP_MP";
    public static readonly string CODCEP_CE = "CODCEP_CE";
    public static readonly string CODCOM_CO = "CODCOM_CO";
    public static readonly string CODDEN_DM = "CODDEN_DM";
    public static readonly string CODEQU_EQ = "CODEQU_EQ";
    public static readonly string CODEXT_MP = "CODEXT_MP";
    public static readonly string CODNOT_NQ = "CODNOT_NQ";
    public static readonly string CODTIE_TI = "CODTIE_TI";
    /// <summary>
    /// DATCRPL_MP has a seven-letter stem, one longer than DATCUE_MP beside it, so the text must be
    /// spelled exactly.
    /// </summary>
    public static readonly string DATCRPL_MP = "DATCRPL_MP";
    public static readonly string DATCUE_MP = "DATCUE_MP";
    public static readonly string DERVEH_MP = "DERVEH_MP";
    /// <summary>
    /// DTHARR_MP and DTHDEP_MP follow the same ARR/DEP split as CENARR_MP and CENDEP_MP.
    /// </summary>
    public static readonly string DTHARR_MP = "DTHARR_MP";
    public static readonly string DTHDEP_MP = "DTHDEP_MP";
    public static readonly string ETACRT_MP = "ETACRT_MP";
    public static readonly string EXPVTK_MP = "EXPVTK_MP";
    public static readonly string IDENTP_SU = "IDENTP_SU";
    public static readonly string IDTPAL_MP = "IDTPAL_MP";
    public static readonly string IDTVTK_MP = "IDTVTK_MP";
    public static readonly string NBRCAI_MP = "NBRCAI_MP";
    public static readonly string NPARCL_MP = "NPARCL_MP";
    /// <summary>
    /// PART01_MP through PART05_MP match the PART series in PmcuactFields apart from the ending,
    /// which makes each value a different string.
    /// </summary>
    public static readonly string PART01_MP = "PART01_MP";
    public static readonly string PART02_MP = "PART02_MP";
    public static readonly string PART03_MP = "PART03_MP";
    public static readonly string PART04_MP = "PART04_MP";
    public static readonly string PART05_MP = "PART05_MP";
    public static readonly string VEHCRT_MP = "VEHCRT_MP";
}
