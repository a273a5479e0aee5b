/*
 * Holds the six pcatapp column names as static readonly strings equal to their identifiers,
 * NUMENR_XX first and the remainder alphabetically.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pcatapp, as written.
/// </summary>
public static class PcatappFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string CODAPP_AP = "CODAPP_AP";
    public static readonly string CODCAA_CA = "CODCAA_CA";
    public static readonly string CODDEN_DM = "CODDEN_DM";
    public static readonly string GSTEQD_CA = "GSTEQD_CA";
    public static readonly string ORDRES_XX = "ORDRES_XX";
}
