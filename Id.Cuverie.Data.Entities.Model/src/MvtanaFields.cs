/*
 * Holds three field-name strings; NUMMVT_MV and NUMOPE_MO appear with identical text in several
 * other classes here.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class MvtanaFields
{
    public static readonly string CODANA_AT = "CODANA_AT";
    public static readonly string NUMMVT_MV = "NUMMVT_MV";
    public static readonly string NUMOPE_MO = "NUMOPE_MO";
}
