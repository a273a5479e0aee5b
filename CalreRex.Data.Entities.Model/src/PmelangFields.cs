/*
 * Holds the pmelang column names as static readonly strings. Each value equals its own field name,
 * so nameof on a field gives the same text as reading it, and the DST and ORG columns are numbered
 * from 001.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pmelang, as written.
/// </summary>
public static class PmelangFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string DST001_MG = "DST001_MG";
    public static readonly string DST002_MG = "DST002_MG";
    public static readonly string DST003_MG = "DST003_MG";
    public static readonly string ORG001_MG = "ORG001_MG";
    public static readonly string ORG002_MG = "ORG002_MG";
    public static readonly string ORG003_MG = "ORG003_MG";
    public static readonly string ORG004_MG = "ORG004_MG";
    public static readonly string TYPDON_MG = "TYPDON_MG";
}
