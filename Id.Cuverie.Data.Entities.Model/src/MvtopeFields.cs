namespace Id.Cuverie.Data.Entities.Model;

/// <summary>
/// Holds five field-name strings; CODPRO_AA and TYPASS_AA carry the same text as same-named
/// properties on assembd and assembe.
/// </summary>
public static class MvtopeFields
{
    public static readonly string CODPRO_AA = "CODPRO_AA";
    public static readonly string CODREV_RV = "CODREV_RV";
    public static readonly string NUMMVT_MV = "NUMMVT_MV";
    public static readonly string NUMOPE_MO = "NUMOPE_MO";
    public static readonly string TYPASS_AA = "TYPASS_AA";
}
