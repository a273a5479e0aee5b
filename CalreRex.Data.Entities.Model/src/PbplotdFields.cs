/*
 * Holds the six pbplotd column names as static readonly strings whose values match their
 * identifiers, with NUMENR_XX first and the rest in alphabetical order.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pbplotd, as written.
/// </summary>
public static class PbplotdFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    public static readonly string CODCEN_CN = "CODCEN_CN";
    public static readonly string DESTIN_XX = "DESTIN_XX";
    public static readonly string NUMLOT_LO = "NUMLOT_LO";
    public static readonly string QTEPRE_XX = "QTEPRE_XX";
}
