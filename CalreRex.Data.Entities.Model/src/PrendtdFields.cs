namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of prendtd, as written.
/// </summary>
public static class PrendtdFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string CODAPP_AP = "CODAPP_AP";
}
