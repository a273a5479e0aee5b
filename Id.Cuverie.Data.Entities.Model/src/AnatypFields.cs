/*
 * Column name of anatyp; CODANA_AT alone is that table's unique key.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class AnatypFields
{
    public static readonly string CODANA_AT = "CODANA_AT";
}
