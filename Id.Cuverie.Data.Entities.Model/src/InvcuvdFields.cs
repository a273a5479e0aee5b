/*
 * Holds five field-name strings whose values match their identifiers; CODCUV_CU and CODLIE_LI
 * carry the same text as same-named members of other classes here.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class InvcuvdFields
{
    public static readonly string CODCUV_CU = "CODCUV_CU";
    public static readonly string CODLIE_LI = "CODLIE_LI";
    public static readonly string NUMINV_IE = "NUMINV_IE";
    public static readonly string NUMMVT_MV = "NUMMVT_MV";
    public static readonly string VALIDE_ID = "VALIDE_ID";
}
