/*
 * Column name of compro as a string; compro has no unique index.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class ComproFields
{
    public static readonly string CODREV_RV = "CODREV_RV";
}
