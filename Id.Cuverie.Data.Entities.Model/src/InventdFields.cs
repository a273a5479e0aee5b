/*
 * Holds five field-name strings equal to their identifiers; CODINV_IV and TYPINV_IV also appear in
 * InventeFields, so both classes yield the same text for them.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class InventdFields
{
    public static readonly string CODCUV_CU = "CODCUV_CU";
    public static readonly string CODINV_IV = "CODINV_IV";
    public static readonly string CODPRO_PR = "CODPRO_PR";
    public static readonly string TYPINV_IV = "TYPINV_IV";
    public static readonly string VOLUME_IV = "VOLUME_IV";
}
