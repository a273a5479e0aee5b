namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of ppmarac, as written.
/// </summary>
public static class PpmaracFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    public static readonly string CODCEN_CN = "CODCEN_CN";
    public static readonly string NOMARC_MA = "NOMARC_MA";
}
