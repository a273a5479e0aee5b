/*
 * Provides the nine penglig column names as static readonly strings matching their identifiers,
 * NUMENR_XX first and the rest sorted. Most of them also appear with the same text in
 * PengsliFields; only SURFAC_EN is absent there.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of penglig, as written.
/// </summary>
public static class PengligFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    public static readonly string CODRDT_RD = "CODRDT_RD";
    public static readonly string CODRGL_RL = "CODRGL_RL";
    public static readonly string CODSOC_SO = "CODSOC_SO";
    public static readonly string DESTIN_XX = "DESTIN_XX";
    public static readonly string LIVREU_XX = "LIVREU_XX";
    public static readonly string NPPESE_SU = "NPPESE_SU";
    public static readonly string SURFAC_EN = "SURFAC_EN";
}
