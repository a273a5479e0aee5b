namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of psurfpa, as written.
/// </summary>
public static class PsurfpaFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string CODCEP_CE = "CODCEP_CE";
    public static readonly string CODMEX_MX = "CODMEX_MX";
}
