namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pindliv, as written.
/// </summary>
public static class PindlivFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    public static readonly string LIVREU_XX = "LIVREU_XX";
    public static readonly string SURFMD_IL = "SURFMD_IL";
}
