/*
 * Column names of anaechd as strings; NUMECH_AE alone also keys each anaeche row uniquely.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class AnaechdFields
{
    public static readonly string CODANA_AT = "CODANA_AT";
    public static readonly string DATANA_AD = "DATANA_AD";
    public static readonly string NUMECH_AE = "NUMECH_AE";
    public static readonly string VALANA_AD = "VALANA_AD";
}
