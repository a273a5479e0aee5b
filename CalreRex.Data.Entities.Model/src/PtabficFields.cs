/*
 * Names the ptabfic columns as strings equal to their field names, with NUMENR_XX first and the
 * rest sorted.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of ptabfic, as written.
/// </summary>
public static class PtabficFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ACTIVE_XX = "ACTIVE_XX";
    /// <summary>
    /// Apart from the shared ACTIVE_XX, ORDRES_XX, QCREAT_XX and QMODIF_XX, every column after the
    /// key ends in _GT.
    /// </summary>
    public static readonly string CHTXT1_GT = "CHTXT1_GT";
    public static readonly string CODDON_GT = "CODDON_GT";
    public static readonly string CODTAB_GT = "CODTAB_GT";
    public static readonly string LIBDON_GT = "LIBDON_GT";
    public static readonly string LIBRED_GT = "LIBRED_GT";
    public static readonly string ORDRES_XX = "ORDRES_XX";
    public static readonly string QCREAT_XX = "QCREAT_XX";
    public static readonly string QMODIF_XX = "QMODIF_XX";
}
