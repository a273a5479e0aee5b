/*
 * Names the pprorec columns as strings equal to their field names, with NUMENR_XX first and the
 * rest sorted alphabetically.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pprorec, as written.
/// </summary>
public static class PprorecFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ACTIVE_XX = "ACTIVE_XX";
    /// <summary>
    /// CODDEN_DM and CODFRA_FR match PpmarcsFields, and CODFAM_FD matches PsurfacFields.
    /// </summary>
    public static readonly string CODDEN_DM = "CODDEN_DM";
    public static readonly string CODFAM_FD = "CODFAM_FD";
    public static readonly string CODFRA_FR = "CODFRA_FR";
    public static readonly string CODPRO_SY = "CODPRO_SY";
    public static readonly string CODRDT_RD = "CODRDT_RD";
    public static readonly string COUMOU_XX = "COUMOU_XX";
    public static readonly string LIBDEN_DM = "LIBDEN_DM";
    public static readonly string LIBRED_DM = "LIBRED_DM";
    public static readonly string ORDRES_XX = "ORDRES_XX";
    public static readonly string QCREAT_XX = "QCREAT_XX";
    public static readonly string QMODIF_XX = "QMODIF_XX";
    /// <summary>
    /// RECDEN_DM and RECFPR_PR differ in suffix from PsurfacFields.RECDEN_SU and RECFPR_SU, so they
    /// are not equal strings.
    /// </summary>
    public static readonly string RECDEN_DM = "RECDEN_DM";
    public static readonly string RECFPR_PR = "RECFPR_PR";
    /// <summary>
    /// REVBLQ_DM here and PprovaaFields.REVBLQ_XX are different strings despite the shared stem.
    /// </summary>
    public static readonly string REVBLQ_DM = "REVBLQ_DM";
    public static readonly string REVEND_DM = "REVEND_DM";
    public static readonly string REVLDR_DM = "REVLDR_DM";
    public static readonly string REVLIB_DM = "REVLIB_DM";
    public static readonly string REVMAX_DM = "REVMAX_DM";
    public static readonly string REVMIN_DM = "REVMIN_DM";
    public static readonly string REVTYP_DM = "REVTYP_DM";
    /// <summary>
    /// SKIPPED is the only value in these classes without an underscore suffix, yet it still keeps
    /// the alphabetical order of the class.
    /// </summary>
    public static readonly string SKIPPED = "SKIPPED";
    public static readonly string TYPDEN_DM = "TYPDEN_DM";
}
