namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pbanque, as written.
/// </summary>
public static class PbanqueFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string CODBIC_BQ = "CODBIC_BQ";
    public static readonly string CODBNQ_BQ = "CODBNQ_BQ";
    public static readonly string ORDRES_XX = "ORDRES_XX";
}
