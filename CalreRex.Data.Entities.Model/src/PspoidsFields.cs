/*
 * Names the pspoids columns, each string equal to its field name, with NUMENR_XX first and the
 * others sorted alphabetically.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pspoids, as written.
/// </summary>
public static class PspoidsFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ACTIVE_XX = "ACTIVE_XX";
    /// <summary>
    /// After the key, only ACTIVE_XX, ORDRES_XX, QCREAT_XX and QMODIF_XX lack the _SP suffix.
    /// </summary>
    public static readonly string CODSPD_SP = "CODSPD_SP";
    public static readonly string LIBRED_SP = "LIBRED_SP";
    public static readonly string LIBSPD_SP = "LIBSPD_SP";
    public static readonly string ORDRES_XX = "ORDRES_XX";
    /// <summary>
    /// PTYCAI_SP and PTYPAL_SP share their last three letters before the suffix with PNBCAI_SP and
    /// PGNPAL_SP respectively.
    /// </summary>
    public static readonly string PGNPAL_SP = "PGNPAL_SP";
    public static readonly string PGNPVT_SP = "PGNPVT_SP";
    public static readonly string PNBCAI_SP = "PNBCAI_SP";
    public static readonly string PNBPAD_SP = "PNBPAD_SP";
    public static readonly string PSNBPA_SP = "PSNBPA_SP";
    public static readonly string PSPDSB_SP = "PSPDSB_SP";
    public static readonly string PTYCAI_SP = "PTYCAI_SP";
    public static readonly string PTYPAL_SP = "PTYPAL_SP";
    public static readonly string QCREAT_XX = "QCREAT_XX";
    public static readonly string QMODIF_XX = "QMODIF_XX";
}
