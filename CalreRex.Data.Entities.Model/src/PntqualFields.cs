/*
 * Names the pntqual columns, each value equal to its field name, with NUMENR_XX first and the
 * others sorted.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pntqual, as written.
/// </summary>
public static class PntqualFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ACTIVE_XX = "ACTIVE_XX";
    /// <summary>
    /// CODNOT_NQ is the same string as PpmarcsFields.CODNOT_NQ.
    /// </summary>
    public static readonly string CODNOT_NQ = "CODNOT_NQ";
    public static readonly string LIBNOT_NQ = "LIBNOT_NQ";
    public static readonly string LIBRED_NQ = "LIBRED_NQ";
    public static readonly string ORDRES_XX = "ORDRES_XX";
    public static readonly string QCREAT_XX = "QCREAT_XX";
    public static readonly string QMODIF_XX = "QMODIF_XX";
}
