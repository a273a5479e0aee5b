namespace Id.Cuverie.Data.Entities.Model;

/// <summary>
/// Holds nine field-name strings equal to their identifiers. DATMVT_ME and HEUMVT_ME end in _ME,
/// while MvtentFields uses DATMVT_MV and HEUMVT_MV, so the two classes give different text for
/// those names.
/// </summary>
public static class MvtlotFields
{
    public static readonly string CODLIE_LI = "CODLIE_LI";
    public static readonly string CODPRO_PR = "CODPRO_PR";
    public static readonly string CODSIT_SE = "CODSIT_SE";
    public static readonly string CODTIE_TI = "CODTIE_TI";
    public static readonly string DATMVT_ME = "DATMVT_ME";
    public static readonly string HEUMVT_ME = "HEUMVT_ME";
    public static readonly string NUMLOT_PO = "NUMLOT_PO";
    public static readonly string NUMMVT_MV = "NUMMVT_MV";
    public static readonly string TYPEES_ME = "TYPEES_ME";
}
