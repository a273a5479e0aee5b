namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pfraval, as written.
/// </summary>
public static class PfravalFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string CODFRA_FR = "CODFRA_FR";
    public static readonly string CODTFR_TF = "CODTFR_TF";
    public static readonly string VALFRA_FR = "VALFRA_FR";
}
