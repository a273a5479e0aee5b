/*
 * Holds three field-name strings, each equal to its identifier; being readonly rather than const,
 * none can serve as a switch case label.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class InterfFields
{
    public static readonly string CODE01_IT = "CODE01_IT";
    public static readonly string CODE02_IT = "CODE02_IT";
    public static readonly string CODINT_IT = "CODINT_IT";
}
