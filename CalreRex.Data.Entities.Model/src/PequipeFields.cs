/*
 * Holds the ten pequipe column names as static readonly strings matching their identifiers,
 * NUMENR_XX first and the rest alphabetical. ACTIVE_XX, ORDRES_XX, QCREAT_XX and QMODIF_XX recur
 * with identical text in other classes here.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pequipe, as written.
/// </summary>
public static class PequipeFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ACTIVE_XX = "ACTIVE_XX";
    public static readonly string CODEQU_EQ = "CODEQU_EQ";
    public static readonly string CODRSP_RP = "CODRSP_RP";
    public static readonly string CODTIE_TI = "CODTIE_TI";
    public static readonly string LIBEQU_EQ = "LIBEQU_EQ";
    public static readonly string LIBRED_EQ = "LIBRED_EQ";
    public static readonly string ORDRES_XX = "ORDRES_XX";
    public static readonly string QCREAT_XX = "QCREAT_XX";
    public static readonly string QMODIF_XX = "QMODIF_XX";
}
