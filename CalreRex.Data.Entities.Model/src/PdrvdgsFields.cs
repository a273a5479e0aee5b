/*
 * Gives the pdrvdgs column names as static readonly strings matching their identifiers, NUMENR_XX
 * first and the rest alphabetical.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pdrvdgs, as written.
/// </summary>
public static class PdrvdgsFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    public static readonly string CODAPP_AP = "CODAPP_AP";
    public static readonly string CODCEP_CE = "CODCEP_CE";
    public static readonly string CODCOM_CO = "CODCOM_CO";
    public static readonly string CODNOT_DG = "CODNOT_DG";
    public static readonly string CODSYS_XX = "CODSYS_XX";
    public static readonly string PSUEXB_SU = "PSUEXB_SU";
    public static readonly string PSUR02_SU = "PSUR02_SU";
    public static readonly string QTEEXB_SU = "QTEEXB_SU";
    public static readonly string RECFPR_SU = "RECFPR_SU";
    /// <summary>
    /// RH_MOY puts its underscore after two letters rather than six and has no two-letter ending
    /// like the others. Its value is exactly "RH_MOY", so it must be used as written.
    /// </summary>
    public static readonly string RH_MOY = "RH_MOY";
    public static readonly string SRHQTS_XX = "SRHQTS_XX";
    public static readonly string TIEEXB_SU = "TIEEXB_SU";
}
