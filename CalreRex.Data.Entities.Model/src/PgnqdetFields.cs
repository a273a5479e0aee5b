namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pgnqdet, as written.
/// </summary>
public static class PgnqdetFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string CODGNQ_GN = "CODGNQ_GN";
    public static readonly string CODNOT_NQ = "CODNOT_NQ";
}
