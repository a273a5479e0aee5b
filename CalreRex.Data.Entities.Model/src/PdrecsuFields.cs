namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pdrecsu, as written.
/// </summary>
public static class PdrecsuFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string MODFVA_DC = "MODFVA_DC";
}
