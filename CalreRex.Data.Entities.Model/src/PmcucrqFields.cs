/*
 * Exposes the six pmcucrq column names as static readonly strings equal to their identifiers;
 * CODCRQ_CQ has the same text as in PcritquFields.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pmcucrq, as written.
/// </summary>
public static class PmcucrqFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string CODCRQ_CQ = "CODCRQ_CQ";
    public static readonly string IDTMCE_ME = "IDTMCE_ME";
    public static readonly string IDTMCQ_MC = "IDTMCQ_MC";
    public static readonly string IDTPAL_MP = "IDTPAL_MP";
    public static readonly string VALEUR_MC = "VALEUR_MC";
}
