/*
 * Names the pmvtent columns as static readonly strings equal to their field names, with NUMENR_XX
 * first and the rest in alphabetical order.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pmvtent, as written.
/// </summary>
public static class PmvtentFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string CODCEN_CN = "CODCEN_CN";
    /// <summary>
    /// CODMOD_MS ends in _MS, so it is a different string from the CODMOD_MF of PrementFields,
    /// PrubriqFields and PtieidtFields.
    /// </summary>
    public static readonly string CODMOD_MS = "CODMOD_MS";
    public static readonly string CODSOC_SO = "CODSOC_SO";
    public static readonly string CODTYP_CS = "CODTYP_CS";
    public static readonly string DATMVT_ME = "DATMVT_ME";
    public static readonly string EXTIDT_ME = "EXTIDT_ME";
    public static readonly string IDTMVT_ME = "IDTMVT_ME";
    public static readonly string LIBMVT_ME = "LIBMVT_ME";
    public static readonly string NUMERO_ME = "NUMERO_ME";
    public static readonly string QCREAT_XX = "QCREAT_XX";
    public static readonly string QMODIF_XX = "QMODIF_XX";
    public static readonly string TYPSTK_ME = "TYPSTK_ME";
}
