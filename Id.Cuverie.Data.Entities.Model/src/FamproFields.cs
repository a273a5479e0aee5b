/*
 * Exposes one field-name string whose value matches its identifier exactly.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class FamproFields
{
    public static readonly string CODGFP_GP = "CODGFP_GP";
}
