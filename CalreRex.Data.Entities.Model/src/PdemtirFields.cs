namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pdemtir, as written.
/// </summary>
public static class PdemtirFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string CODLOT_LS = "CODLOT_LS";
    public static readonly string IDTDEM_DE = "IDTDEM_DE";
}
