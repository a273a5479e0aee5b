/*
 * Holds six field-name strings as static readonly members, each valued exactly like its
 * identifier, so a rename must change both the identifier and the text.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class EvenfutFields
{
    public static readonly string CODCUV_CU = "CODCUV_CU";
    public static readonly string DATEVE_EF = "DATEVE_EF";
    public static readonly string HEUEVE_EF = "HEUEVE_EF";
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string TIMEVE_EF = "TIMEVE_EF";
    public static readonly string TYPEVE_EF = "TYPEVE_EF";
}
