/*
 * Names the pprovac columns as strings equal to their field names, with NUMENR_XX first and the
 * rest alphabetical.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pprovac, as written.
/// </summary>
public static class PprovacFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    /// <summary>
    /// CODCEN_CN, CODDEN_DM, PRBMAX_XX and PRBMIN_XX reuse the exact strings found in PprovaaFields
    /// or PpmarcsFields.
    /// </summary>
    public static readonly string CODCEN_CN = "CODCEN_CN";
    public static readonly string CODDEN_DM = "CODDEN_DM";
    public static readonly string PRBMAX_XX = "PRBMAX_XX";
    public static readonly string PRBMIN_XX = "PRBMIN_XX";
    public static readonly string PRCBRB_XX = "PRCBRB_XX";
    public static readonly string PRCREB_XX = "PRCREB_XX";
}
