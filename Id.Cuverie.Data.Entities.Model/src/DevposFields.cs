/*
 * Column names of devpos, whose only declared key is NUMENR_XX.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class DevposFields
{
    public static readonly string CODCIT_CI = "CODCIT_CI";
    public static readonly string DHRLOC_MC = "DHRLOC_MC";
}
