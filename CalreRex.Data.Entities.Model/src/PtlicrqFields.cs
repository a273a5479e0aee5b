namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of ptlicrq, as written.
/// </summary>
public static class PtlicrqFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string CODCRQ_CQ = "CODCRQ_CQ";
}
