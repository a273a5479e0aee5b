/*
 * Column names of devcit; DEVICE_XX alone is its unique key.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class DevcitFields
{
    public static readonly string CODCIT_CI = "CODCIT_CI";
    public static readonly string DEVICE_XX = "DEVICE_XX";
}
