/*
 * Supplies the pexplig column names as static readonly strings equal to their identifiers,
 * NUMENR_XX first and the rest sorted. NUMLOT_LO and NOMARC_MA carry the same text as their
 * counterparts in PbplotsFields.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pexplig, as written.
/// </summary>
public static class PexpligFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    public static readonly string CODAPP_AP = "CODAPP_AP";
    public static readonly string CODCEN_CN = "CODCEN_CN";
    public static readonly string CODDEN_DM = "CODDEN_DM";
    public static readonly string CODTFR_TF = "CODTFR_TF";
    public static readonly string DATPRE_EX = "DATPRE_EX";
    public static readonly string DESTIN_XX = "DESTIN_XX";
    public static readonly string HEUPRE_EX = "HEUPRE_EX";
    public static readonly string IDTDAA_EX = "IDTDAA_EX";
    public static readonly string KILENL_EX = "KILENL_EX";
    public static readonly string NOMARC_MA = "NOMARC_MA";
    /// <summary>
    /// NUMENL_EX, TYPENL_EX, KILENL_EX and VOLENL_EX all contain ENL and end in _EX, yet
    /// alphabetical order scatters them through the class.
    /// </summary>
    public static readonly string NUMENL_EX = "NUMENL_EX";
    public static readonly string NUMLOT_LO = "NUMLOT_LO";
    public static readonly string TYPENL_EX = "TYPENL_EX";
    public static readonly string VOLENL_EX = "VOLENL_EX";
}
