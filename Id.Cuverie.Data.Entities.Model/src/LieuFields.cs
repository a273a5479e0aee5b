/*
 * Holds two field-name strings; ACTIVE_XX also appears in SiteFields and TabledFields.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class LieuFields
{
    public static readonly string ACTIVE_XX = "ACTIVE_XX";
    public static readonly string CODSIT_SE = "CODSIT_SE";
}
