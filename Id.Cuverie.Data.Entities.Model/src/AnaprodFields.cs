/*
 * Column name of anaprod; CODPRO_PR is half its unique key, with CODANA_AT.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class AnaprodFields
{
    public static readonly string CODPRO_PR = "CODPRO_PR";
}
