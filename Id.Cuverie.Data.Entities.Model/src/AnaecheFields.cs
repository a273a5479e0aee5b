/*
 * Column names of the anaeche rows as static readonly strings, each the same text as its field
 * name.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class AnaecheFields
{
    public static readonly string CODCUV_CU = "CODCUV_CU";
    public static readonly string CODLAB_AE = "CODLAB_AE";
    public static readonly string CODPRO_PR = "CODPRO_PR";
    public static readonly string CODSIT_SE = "CODSIT_SE";
    public static readonly string CODSTA_ST = "CODSTA_ST";
    public static readonly string DATCRE_AE = "DATCRE_AE";
    public static readonly string DATSAI_AE = "DATSAI_AE";
    public static readonly string ECHCAL_AE = "ECHCAL_AE";
    public static readonly string HEUCRE_AE = "HEUCRE_AE";
    /// <summary>
    /// NUMECH_AE alone is unique in anaeche, while in anaechd it is unique only together with
    /// NUMANA_AD.
    /// </summary>
    public static readonly string NUMECH_AE = "NUMECH_AE";
    public static readonly string NUMLOT_AL = "NUMLOT_AL";
    public static readonly string TYPECH_AE = "TYPECH_AE";
}
