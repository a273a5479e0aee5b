namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pbpcrqu, as written.
/// </summary>
public static class PbpcrquFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string CODCRQ_CQ = "CODCRQ_CQ";
    public static readonly string VALCRQ_BP = "VALCRQ_BP";
}
