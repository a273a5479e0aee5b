namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of putiprf, as written.
/// </summary>
public static class PutiprfFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string CODUTI_UT = "CODUTI_UT";
    public static readonly string PROFIL_CU = "PROFIL_CU";
}
