/*
 * Column names of anacuve as strings; CODCUV_CU with CODANA_AT is its unique key.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class AnacuveFields
{
    public static readonly string CODANA_AT = "CODANA_AT";
    public static readonly string CODCUV_CU = "CODCUV_CU";
    public static readonly string DATANA_AD = "DATANA_AD";
}
