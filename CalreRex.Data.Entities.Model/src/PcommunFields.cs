/*
 * Gives the pcommun column names as public static readonly strings that repeat their identifiers,
 * with NUMENR_XX leading and the rest sorted. ACTIVE_XX, ORDRES_XX, QCREAT_XX and QMODIF_XX recur
 * in other field classes here with identical text.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pcommun, as written.
/// </summary>
public static class PcommunFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ACTIVE_XX = "ACTIVE_XX";
    public static readonly string CODCOM_CO = "CODCOM_CO";
    public static readonly string CODDEN_DM = "CODDEN_DM";
    public static readonly string CODPAY_PY = "CODPAY_PY";
    public static readonly string CODRGC_RC = "CODRGC_RC";
    public static readonly string CRUCOM_CO = "CRUCOM_CO";
    /// <summary>
    /// ECHBLC_CE and ECHNOI_CE end in _CE, an ending no other pcommun name uses; the text is taken
    /// exactly as written.
    /// </summary>
    public static readonly string ECHBLC_CE = "ECHBLC_CE";
    public static readonly string ECHNOI_CE = "ECHNOI_CE";
    public static readonly string LIBCOM_CO = "LIBCOM_CO";
    public static readonly string LIBRED_CO = "LIBRED_CO";
    public static readonly string NINSEE_XX = "NINSEE_XX";
    public static readonly string ORDRES_XX = "ORDRES_XX";
    public static readonly string QCREAT_XX = "QCREAT_XX";
    public static readonly string QMODIF_XX = "QMODIF_XX";
    public static readonly string RGNBLC_CO = "RGNBLC_CO";
    public static readonly string RGNNOI_CO = "RGNNOI_CO";
}
