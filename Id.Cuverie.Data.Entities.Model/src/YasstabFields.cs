/*
 * Holds five field-name strings equal to their identifiers; CODCUV_CU and CODPRO_PR are the two
 * names it shares with YdegresFields.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class YasstabFields
{
    public static readonly string ANNEEC_XX = "ANNEEC_XX";
    public static readonly string CODASS_XX = "CODASS_XX";
    public static readonly string CODCUV_CU = "CODCUV_CU";
    public static readonly string CODPRO_PR = "CODPRO_PR";
    public static readonly string POMPEE_YT = "POMPEE_YT";
}
