/*
 * Holds six field-name strings, each equal to its identifier; being static readonly rather than
 * const, they cannot appear in attribute arguments or case labels.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class MixtiondFields
{
    public static readonly string CATMIX_PR = "CATMIX_PR";
    public static readonly string CODCUV_CU = "CODCUV_CU";
    public static readonly string CODPRO_PR = "CODPRO_PR";
    public static readonly string CODREV_RV = "CODREV_RV";
    public static readonly string LMXTRM_XD = "LMXTRM_XD";
    public static readonly string LOTMIX_XE = "LOTMIX_XE";
}
