/*
 * Holds four field-name strings; NUMLIG_MT is shared with MvttirFields, while NUMLIG_MR appears in
 * no other class here.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class MvtfrtFields
{
    public static readonly string NUMLIG_MR = "NUMLIG_MR";
    public static readonly string NUMLIG_MT = "NUMLIG_MT";
    public static readonly string NUMMVT_MV = "NUMMVT_MV";
    public static readonly string NUMOPE_MO = "NUMOPE_MO";
}
