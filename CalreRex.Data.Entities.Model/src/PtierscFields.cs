/*
 * Names the ptiersc columns, each string equal to its field name, with NUMENR_XX first and the
 * rest in alphabetical order.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of ptiersc, as written.
/// </summary>
public static class PtierscFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ACTIVE_XX = "ACTIVE_XX";
    /// <summary>
    /// APHOTO_XX and NPHOTO_XX share the PHOTO tail but sort far apart, since the order is decided
    /// from the first letter.
    /// </summary>
    public static readonly string APHOTO_XX = "APHOTO_XX";
    public static readonly string CIVILE_XX = "CIVILE_XX";
    public static readonly string CODTIE_TI = "CODTIE_TI";
    public static readonly string EMAIL1_XX = "EMAIL1_XX";
    /// <summary>
    /// FONCTI_TI, MBGAEC_TI, NOMPRE_TI, NUMCNT_TI and SERVIC_TI carry the _TI suffix but, unlike
    /// CODTIE_TI, appear in no other class here.
    /// </summary>
    public static readonly string FONCTI_TI = "FONCTI_TI";
    public static readonly string MBGAEC_TI = "MBGAEC_TI";
    public static readonly string NOMPRE_TI = "NOMPRE_TI";
    public static readonly string NPHOTO_XX = "NPHOTO_XX";
    public static readonly string NUMCNT_TI = "NUMCNT_TI";
    /// <summary>
    /// ACTIVE_XX, ORDRES_XX, QCREAT_XX and QMODIF_XX are the same four strings that PtiersaFields
    /// also declares.
    /// </summary>
    public static readonly string ORDRES_XX = "ORDRES_XX";
    public static readonly string QCREAT_XX = "QCREAT_XX";
    public static readonly string QMODIF_XX = "QMODIF_XX";
    public static readonly string SERVIC_TI = "SERVIC_TI";
    public static readonly string TELECO_XX = "TELECO_XX";
    public static readonly string TELEP1_XX = "TELEP1_XX";
    public static readonly string TELEP2_XX = "TELEP2_XX";
    public static readonly string TELPOR_XX = "TELPOR_XX";
}
