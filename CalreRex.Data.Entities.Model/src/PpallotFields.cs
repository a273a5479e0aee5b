/*
 * Names the ppallot columns, each string equal to its field name, with NUMENR_XX first and the
 * rest in alphabetical order.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of ppallot, as written.
/// </summary>
public static class PpallotFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    /// <summary>
    /// CNTPES_XX matches PsurfacFields.CNTPES_XX exactly.
    /// </summary>
    public static readonly string CNTPES_XX = "CNTPES_XX";
    public static readonly string IDTPAL_MP = "IDTPAL_MP";
    public static readonly string INSTAN_PL = "INSTAN_PL";
    public static readonly string NUMLOT_LO = "NUMLOT_LO";
    public static readonly string QTEPAL_PL = "QTEPAL_PL";
}
