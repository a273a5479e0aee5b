/*
 * Gives the ten pengsli column names as static readonly strings equal to their identifiers,
 * NUMENR_XX first and the rest alphabetical. Compared with PengligFields, it adds APPDES_EN and
 * DESTIN_EN and lacks SURFAC_EN, so the two classes cannot be swapped.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pengsli, as written.
/// </summary>
public static class PengsliFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    public static readonly string APPDES_EN = "APPDES_EN";
    public static readonly string CODRDT_RD = "CODRDT_RD";
    public static readonly string CODRGL_RL = "CODRGL_RL";
    public static readonly string CODSOC_SO = "CODSOC_SO";
    public static readonly string DESTIN_EN = "DESTIN_EN";
    public static readonly string DESTIN_XX = "DESTIN_XX";
    public static readonly string LIVREU_XX = "LIVREU_XX";
    public static readonly string NPPESE_SU = "NPPESE_SU";
}
