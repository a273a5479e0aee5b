namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of papptre, as written.
/// </summary>
public static class PapptreFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string CODAPP_AP = "CODAPP_AP";
}
