/*
 * Holds two field-name strings, both of which also appear in YasstabFields.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class YdegresFields
{
    public static readonly string CODCUV_CU = "CODCUV_CU";
    public static readonly string CODPRO_PR = "CODPRO_PR";
}
