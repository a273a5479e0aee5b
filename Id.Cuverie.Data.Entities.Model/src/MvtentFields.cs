/*
 * Holds twelve field-name strings, each identical to its identifier. The date and hour names come
 * in pairs, DATENL_PL with HEUENL_PL and DATMVT_MV with HEUMVT_MV, and DATENL_PL also appears in
 * PlanapFields. Because the members are static readonly, a changed value reaches callers without
 * recompiling them.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class MvtentFields
{
    public static readonly string ANNEEV_MV = "ANNEEV_MV";
    public static readonly string CODCIT_CI = "CODCIT_CI";
    public static readonly string CODSIT_SE = "CODSIT_SE";
    public static readonly string CPTSER_MV = "CPTSER_MV";
    public static readonly string DATENL_PL = "DATENL_PL";
    public static readonly string DATMVT_MV = "DATMVT_MV";
    public static readonly string HEUENL_PL = "HEUENL_PL";
    public static readonly string HEUMVT_MV = "HEUMVT_MV";
    public static readonly string NUMMVT_MV = "NUMMVT_MV";
    public static readonly string TYPMVT_MV = "TYPMVT_MV";
    public static readonly string TYPNUM_MV = "TYPNUM_MV";
    public static readonly string VALIDE_MV = "VALIDE_MV";
}
