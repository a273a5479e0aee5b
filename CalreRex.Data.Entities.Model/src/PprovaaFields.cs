/*
 * Names the pprovaa columns, each value equal to its field name, with NUMENR_XX first and the rest
 * in ordinal alphabetical order.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pprovaa, as written.
/// </summary>
public static class PprovaaFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    public static readonly string CODDEN_DM = "CODDEN_DM";
    /// <summary>
    /// Several columns come as MAX and MIN pairs on a common stem (DEGMAX/DEGMIN, PBBMAX/PBBMIN,
    /// PDSMAX/PDSMIN, PRBMAX/PRBMIN), and sorting puts MAX before MIN in each pair.
    /// </summary>
    public static readonly string DEGMAX_XX = "DEGMAX_XX";
    public static readonly string DEGMIN_XX = "DEGMIN_XX";
    public static readonly string HLCNET_XX = "HLCNET_XX";
    public static readonly string PBBMAX_XX = "PBBMAX_XX";
    public static readonly string PBBMIN_XX = "PBBMIN_XX";
    public static readonly string PDSMAX_XX = "PDSMAX_XX";
    public static readonly string PDSMIN_XX = "PDSMIN_XX";
    /// <summary>
    /// PRBMAX_XX and PRBMIN_XX also appear with identical text in PprovacFields.
    /// </summary>
    public static readonly string PRBMAX_XX = "PRBMAX_XX";
    public static readonly string PRBMIN_XX = "PRBMIN_XX";
    public static readonly string PRCLIE_XX = "PRCLIE_XX";
    public static readonly string RDTBUT_XX = "RDTBUT_XX";
    public static readonly string RDTJKG_XX = "RDTJKG_XX";
    public static readonly string RDTJLT_XX = "RDTJLT_XX";
    public static readonly string RDTVKG_XX = "RDTVKG_XX";
    public static readonly string RDTVLT_XX = "RDTVLT_XX";
    /// <summary>
    /// REVBLQ_XX differs from PprorecFields.REVBLQ_DM by its suffix.
    /// </summary>
    public static readonly string REVBLQ_XX = "REVBLQ_XX";
    public static readonly string TYPEDR_XX = "TYPEDR_XX";
}
