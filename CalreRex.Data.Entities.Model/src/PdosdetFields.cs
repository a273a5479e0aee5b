namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pdosdet, as written.
/// </summary>
public static class PdosdetFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string CODCRQ_CQ = "CODCRQ_CQ";
    public static readonly string CODDOS_DO = "CODDOS_DO";
}
