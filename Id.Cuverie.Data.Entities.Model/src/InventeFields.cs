/*
 * Holds three field-name strings, each valued as its own identifier and read at runtime because
 * they are static readonly.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class InventeFields
{
    public static readonly string CODINV_IV = "CODINV_IV";
    public static readonly string TYPINV_IV = "TYPINV_IV";
    public static readonly string VFIGEE_IV = "VFIGEE_IV";
}
