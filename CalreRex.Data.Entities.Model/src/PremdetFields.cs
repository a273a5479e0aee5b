/*
 * Names the premdet columns as static readonly strings equal to their field names, with NUMENR_XX
 * first and the others in alphabetical order.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of premdet, as written.
/// </summary>
public static class PremdetFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string AVIEDT_RD = "AVIEDT_RD";
    /// <summary>
    /// CPTTIE_BQ is the only column after the key that has neither the _RD nor the _RE suffix.
    /// </summary>
    public static readonly string CPTTIE_BQ = "CPTTIE_BQ";
    public static readonly string IDTRDE_RD = "IDTRDE_RD";
    /// <summary>
    /// IDTREM_RE holds the same text as PrementFields.IDTREM_RE.
    /// </summary>
    public static readonly string IDTREM_RE = "IDTREM_RE";
    public static readonly string LETEDT_RD = "LETEDT_RD";
    public static readonly string MNTREM_RD = "MNTREM_RD";
    public static readonly string MODMAN_RD = "MODMAN_RD";
    public static readonly string TIEECH_RD = "TIEECH_RD";
    public static readonly string TIEFAC_RD = "TIEFAC_RD";
    public static readonly string TIEPRS_RD = "TIEPRS_RD";
    public static readonly string TYPTRF_RD = "TYPTRF_RD";
}
