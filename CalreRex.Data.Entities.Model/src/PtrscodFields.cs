/*
 * Holds seven column names of ptrscod as static readonly strings, each equal to its own member
 * name, so callers can refer to a column without retyping its text.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of ptrscod, as written.
/// </summary>
public static class PtrscodFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    public static readonly string COD001_TC = "COD001_TC";
    public static readonly string COD002_TC = "COD002_TC";
    public static readonly string COD003_TC = "COD003_TC";
    public static readonly string TYPDON_TC = "TYPDON_TC";
    public static readonly string XCLE01_TC = "XCLE01_TC";
}
