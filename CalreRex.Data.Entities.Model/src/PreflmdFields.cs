/*
 * Names the preflmd columns, each equal to its field name, with NUMENR_XX first and the rest
 * alphabetical.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of preflmd, as written.
/// </summary>
public static class PreflmdFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    /// <summary>
    /// CODREF_RL ends in _RL, while every other column after the key ends in _RD.
    /// </summary>
    public static readonly string CODREF_RL = "CODREF_RL";
    public static readonly string EDTPLO_RD = "EDTPLO_RD";
    /// <summary>
    /// MODCAL_RD shares a stem but not a suffix with PrubriqFields.MODCAL_RU, as WDCODE_RD does
    /// with WDCODE_RU.
    /// </summary>
    public static readonly string MODCAL_RD = "MODCAL_RD";
    public static readonly string NOMCHP_RD = "NOMCHP_RD";
    public static readonly string NUMTRI_RD = "NUMTRI_RD";
    public static readonly string TAICHP_RD = "TAICHP_RD";
    public static readonly string TYPCHG_RD = "TYPCHG_RD";
    public static readonly string WDCODE_RD = "WDCODE_RD";
}
