/*
 * Holds the nine pfracti column names as static readonly strings that repeat their identifiers,
 * NUMENR_XX first and the rest sorted. CODFRA_FR also appears, with the same text, in
 * PfravalFields.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pfracti, as written.
/// </summary>
public static class PfractiFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ACTIVE_XX = "ACTIVE_XX";
    public static readonly string CODFRA_FR = "CODFRA_FR";
    public static readonly string LIBFRA_FR = "LIBFRA_FR";
    public static readonly string LIBRED_FR = "LIBRED_FR";
    public static readonly string ORDRES_XX = "ORDRES_XX";
    public static readonly string QCREAT_XX = "QCREAT_XX";
    public static readonly string QMODIF_XX = "QMODIF_XX";
    public static readonly string TOTFRA_FR = "TOTFRA_FR";
}
