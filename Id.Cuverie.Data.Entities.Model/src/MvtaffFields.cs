/*
 * Holds four field-name strings matching their identifiers; NUMLIG_ML and NUMMVT_MV appear again
 * in MvtligFields with identical text.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class MvtaffFields
{
    public static readonly string NUMLIG_ML = "NUMLIG_ML";
    public static readonly string NUMMVT_MV = "NUMMVT_MV";
    public static readonly string NUMOPE_MO = "NUMOPE_MO";
    public static readonly string PAFVAL_MF = "PAFVAL_MF";
}
