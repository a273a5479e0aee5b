namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pordfac, as written.
/// </summary>
public static class PordfacFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string CODAPP_AP = "CODAPP_AP";
}
