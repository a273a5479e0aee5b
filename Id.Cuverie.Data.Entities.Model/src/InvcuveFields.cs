/*
 * Holds four field-name strings, each spelled as its identifier; NUMINV_IE also appears in
 * InvcuvdFields with identical text.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class InvcuveFields
{
    public static readonly string CODSIT_SE = "CODSIT_SE";
    public static readonly string NUMINV_IE = "NUMINV_IE";
    public static readonly string STAINV_IE = "STAINV_IE";
    public static readonly string TYPINV_IE = "TYPINV_IE";
}
