/*
 * Gives the phislot column names as static readonly strings equal to their identifiers, NUMENR_XX
 * first and the others alphabetical.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of phislot, as written.
/// </summary>
public static class PhislotFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    /// <summary>
    /// CNTDES_HL and CNTPES_XX differ by one stem letter and by their ending. Each string is
    /// distinct, so mixing them up yields the wrong column text without a compile error.
    /// </summary>
    public static readonly string CNTDES_HL = "CNTDES_HL";
    public static readonly string CNTPES_XX = "CNTPES_XX";
    public static readonly string CODUTI_UT = "CODUTI_UT";
    public static readonly string IDTPAL_MP = "IDTPAL_MP";
    public static readonly string INSTAN_XX = "INSTAN_XX";
    public static readonly string LIGTRV_LQ = "LIGTRV_LQ";
    public static readonly string LOTDES_HL = "LOTDES_HL";
    public static readonly string NUMLOT_LO = "NUMLOT_LO";
    public static readonly string QTEPAL_PL = "QTEPAL_PL";
    public static readonly string TYPACT_HL = "TYPACT_HL";
}
