/*
 * Holds six field-name strings spelled as their identifiers; POSITX_MC and POSITY_MC differ in a
 * single character, so picking the wrong one still compiles.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class MobcitFields
{
    public static readonly string CODCHA_CF = "CODCHA_CF";
    public static readonly string CODCIT_CI = "CODCIT_CI";
    public static readonly string DATEVE_MC = "DATEVE_MC";
    public static readonly string HEUEVE_MC = "HEUEVE_MC";
    public static readonly string POSITX_MC = "POSITX_MC";
    public static readonly string POSITY_MC = "POSITY_MC";
}
