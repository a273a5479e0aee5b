/*
 * Names the prglend columns, each value equal to its field name, with NUMENR_XX first and the rest
 * alphabetical.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of prglend, as written.
/// </summary>
public static class PrglendFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    /// <summary>
    /// CODRGL_RL is also a column of PsurfacFields under the same string.
    /// </summary>
    public static readonly string CODRGL_RL = "CODRGL_RL";
    public static readonly string CPTARR_RL = "CPTARR_RL";
    public static readonly string DESTIN_XX = "DESTIN_XX";
    public static readonly string POURCE_RL = "POURCE_RL";
}
