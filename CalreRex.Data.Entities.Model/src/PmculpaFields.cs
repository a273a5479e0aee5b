namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pmculpa, as written.
/// </summary>
public static class PmculpaFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string IDTASS_LP = "IDTASS_LP";
    public static readonly string IDTLOT_ML = "IDTLOT_ML";
    public static readonly string IDTPAL_MP = "IDTPAL_MP";
}
