/*
 * Column name of engtot; CODTIE_TI leads its six-column unique key, the same one engag has.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class EngtotFields
{
    public static readonly string CODTIE_TI = "CODTIE_TI";
}
