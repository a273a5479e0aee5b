namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pcritva, as written.
/// </summary>
public static class PcritvaFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string CODCRQ_CQ = "CODCRQ_CQ";
    public static readonly string CODVAL_CQ = "CODVAL_CQ";
    public static readonly string LIBVAL_CQ = "LIBVAL_CQ";
    public static readonly string ORDRES_XX = "ORDRES_XX";
}
