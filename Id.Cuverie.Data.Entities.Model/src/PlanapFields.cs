/*
 * Holds five field-name strings; NOMARC_PL ends in _PL, unlike NOMARC_MC in MvtcomFields, so the
 * two yield different text.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class PlanapFields
{
    public static readonly string CODCUV_CU = "CODCUV_CU";
    public static readonly string CODREV_RV = "CODREV_RV";
    public static readonly string CODTIE_TI = "CODTIE_TI";
    public static readonly string DATENL_PL = "DATENL_PL";
    public static readonly string NOMARC_PL = "NOMARC_PL";
}
