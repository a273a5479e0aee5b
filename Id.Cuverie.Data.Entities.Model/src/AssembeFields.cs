/*
 * Column names of assembe; TYPASS_AA, CODPRO_AA and PROJET_AA together form its unique key.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class AssembeFields
{
    public static readonly string CODPRO_AA = "CODPRO_AA";
    public static readonly string CODREV_RV = "CODREV_RV";
    public static readonly string PROJET_AA = "PROJET_AA";
    public static readonly string TYPASS_AA = "TYPASS_AA";
}
