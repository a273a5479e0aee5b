/*
 * Column names of assembd; TYPASS_AA, CODPRO_AA and PROJET_AA, plus NUMLIG_AB, form its unique
 * key.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class AssembdFields
{
    public static readonly string CODCUV_CU = "CODCUV_CU";
    public static readonly string CODPRO_AA = "CODPRO_AA";
    public static readonly string CODPRO_PR = "CODPRO_PR";
    public static readonly string PROJET_AA = "PROJET_AA";
    public static readonly string TYPASS_AA = "TYPASS_AA";
}
