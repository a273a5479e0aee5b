namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pdrecde, as written.
/// </summary>
public static class PdrecdeFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string MODFVA_DC = "MODFVA_DC";
}
