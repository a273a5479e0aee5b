/*
 * Names the pmvtdet columns, each string equal to its field name, with NUMENR_XX first and the
 * rest in alphabetical order.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pmvtdet, as written.
/// </summary>
public static class PmvtdetFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    /// <summary>
    /// ANNEEV_MD carries the _MD suffix, unlike the ANNEEV_XX of PpallotFields and other classes,
    /// so the two are distinct strings.
    /// </summary>
    public static readonly string ANNEEV_MD = "ANNEEV_MD";
    public static readonly string CODART_AR = "CODART_AR";
    public static readonly string CODCEN_CN = "CODCEN_CN";
    public static readonly string CODCLI_MD = "CODCLI_MD";
    public static readonly string CODCMV_CM = "CODCMV_CM";
    public static readonly string CODEMP_EM = "CODEMP_EM";
    public static readonly string CODLOT_LS = "CODLOT_LS";
    public static readonly string CODTIE_TI = "CODTIE_TI";
    public static readonly string EXTNLI_MD = "EXTNLI_MD";
    public static readonly string IDTDET_MD = "IDTDET_MD";
    /// <summary>
    /// IDTMVT_ME, like CODCEN_CN above, has exactly the same text as its namesake in PmvtentFields.
    /// </summary>
    public static readonly string IDTMVT_ME = "IDTMVT_ME";
    public static readonly string NOMCLI_MD = "NOMCLI_MD";
    public static readonly string NUMLIG_MD = "NUMLIG_MD";
    public static readonly string QUANTI_MD = "QUANTI_MD";
}
