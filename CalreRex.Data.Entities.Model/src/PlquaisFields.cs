/*
 * Holds the plquais column names as static readonly strings matching their identifiers, NUMENR_XX
 * first and the rest sorted.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of plquais, as written.
/// </summary>
public static class PlquaisFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ACTIVE_XX = "ACTIVE_XX";
    public static readonly string CAPACI_LQ = "CAPACI_LQ";
    public static readonly string CODCEN_CN = "CODCEN_CN";
    /// <summary>
    /// Dock is mixed case with no underscore; its value is the four letters "Dock", so exact-text
    /// matches need this casing.
    /// </summary>
    public static readonly string Dock = "Dock";
    public static readonly string MULTIP_LQ = "MULTIP_LQ";
    public static readonly string NUMAFF_LQ = "NUMAFF_LQ";
    public static readonly string NUMLIG_LQ = "NUMLIG_LQ";
    public static readonly string ORDRES_XX = "ORDRES_XX";
    public static readonly string TYPLIG_LQ = "TYPLIG_LQ";
}
