/*
 * Holds each pappell column name as a string equal to its field name, so callers use a checked
 * member rather than a typed literal.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pappell, as written.
/// </summary>
public static class PappellFields
{
    /// <summary>
    /// These are static readonly, not const: values are read at run time, so they cannot serve as
    /// case labels or attribute arguments.
    /// </summary>
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ACTIVE_XX = "ACTIVE_XX";
    public static readonly string CLASSM_AP = "CLASSM_AP";
    public static readonly string CODAPP_AP = "CODAPP_AP";
    public static readonly string DEPASS_AP = "DEPASS_AP";
    public static readonly string LIBAPP_AP = "LIBAPP_AP";
    public static readonly string LIBRED_AP = "LIBRED_AP";
    public static readonly string ORDRES_XX = "ORDRES_XX";
    public static readonly string QCREAT_XX = "QCREAT_XX";
    public static readonly string QMODIF_XX = "QMODIF_XX";
    public static readonly string REGAPP_AP = "REGAPP_AP";
    public static readonly string TYPAPP_AP = "TYPAPP_AP";
}
