/*
 * Holds six field-name strings; CODTFR_FT matches FractypFields, and CODCEP_CE matches the
 * same-named property on cepage.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class VcengtFields
{
    public static readonly string CODAPP_AP = "CODAPP_AP";
    public static readonly string CODCEP_CE = "CODCEP_CE";
    public static readonly string CODCRU_CR = "CODCRU_CR";
    public static readonly string CODREV_RV = "CODREV_RV";
    public static readonly string CODTFR_FT = "CODTFR_FT";
    public static readonly string CODTIE_TI = "CODTIE_TI";
}
