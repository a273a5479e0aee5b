/*
 * Holds nineteen field-name strings, each equal to its identifier. Many come as ORI/DES
 * counterparts: CODORI_ML and CODDES_ML, PROORI_ML and PRODES_ML, TYPORI_ML and TYPDES_ML,
 * VOLORI_ML and VOLDES_ML. Swapping one for its partner compiles without complaint and yields the
 * other name. VOFORI_ML has no DES partner in this class.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class MvtligFields
{
    public static readonly string CODDES_ML = "CODDES_ML";
    public static readonly string CODOPE_OP = "CODOPE_OP";
    public static readonly string CODORI_ML = "CODORI_ML";
    public static readonly string DATOPE_MO = "DATOPE_MO";
    public static readonly string HEUOPE_MO = "HEUOPE_MO";
    public static readonly string NUMLIG_ML = "NUMLIG_ML";
    public static readonly string NUMLOT_ML = "NUMLOT_ML";
    public static readonly string NUMMVT_MV = "NUMMVT_MV";
    public static readonly string NUMOPE_MO = "NUMOPE_MO";
    public static readonly string PRODES_ML = "PRODES_ML";
    public static readonly string PROORI_ML = "PROORI_ML";
    public static readonly string TYPDES_ML = "TYPDES_ML";
    public static readonly string TYPLIG_ML = "TYPLIG_ML";
    public static readonly string TYPORI_ML = "TYPORI_ML";
    public static readonly string VALIDE_ML = "VALIDE_ML";
    public static readonly string VOFORI_ML = "VOFORI_ML";
    public static readonly string VOLDES_ML = "VOLDES_ML";
    public static readonly string VOLORI_ML = "VOLORI_ML";
    public static readonly string VOLUME_ML = "VOLUME_ML";
}
