/*
 * Holds a single static readonly field name, valued identically to its identifier.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class FractypFields
{
    public static readonly string CODTFR_FT = "CODTFR_FT";
}
