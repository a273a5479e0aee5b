/*
 * Holds the pengctt column names as static readonly strings equal to their identifiers, with
 * NUMENR_XX first and the rest alphabetical.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pengctt, as written.
/// </summary>
public static class PengcttFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    public static readonly string CODRDT_RD = "CODRDT_RD";
    public static readonly string CODRGL_RL = "CODRGL_RL";
    public static readonly string CODSOC_SO = "CODSOC_SO";
    /// <summary>
    /// DESTIN_EN and DESTIN_XX share a stem and differ only in the ending; the two strings are
    /// distinct, so each names its own column.
    /// </summary>
    public static readonly string DESTIN_EN = "DESTIN_EN";
    public static readonly string DESTIN_XX = "DESTIN_XX";
    public static readonly string INDCTT_TT = "INDCTT_TT";
    public static readonly string LIVREU_XX = "LIVREU_XX";
    public static readonly string NPPESE_SU = "NPPESE_SU";
    public static readonly string NUMCTT_TT = "NUMCTT_TT";
    public static readonly string POURCE_TT = "POURCE_TT";
    public static readonly string SOCIET_TT = "SOCIET_TT";
}
