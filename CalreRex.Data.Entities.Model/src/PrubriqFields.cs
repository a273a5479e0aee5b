/*
 * Names the prubriq columns in sixty-six static readonly strings, each equal to its field name,
 * with NUMENR_XX first and the other sixty-five in ordinal alphabetical order. Because they are
 * static readonly, not const, none of them can be a switch case label or an attribute argument.
 * Because each value equals its name, nameof on a field gives the same text as its value.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of prubriq, as written.
/// </summary>
public static class PrubriqFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ACTIVE_XX = "ACTIVE_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    public static readonly string CALTVA_RU = "CALTVA_RU";
    public static readonly string CODCAR_RC = "CODCAR_RC";
    public static readonly string CODECH_EC = "CODECH_EC";
    /// <summary>
    /// CODMOD_MF here is the same string as in PrementFields and PtieidtFields.
    /// </summary>
    public static readonly string CODMOD_MF = "CODMOD_MF";
    public static readonly string CODRGP_RF = "CODRGP_RF";
    public static readonly string CODRUB_RU = "CODRUB_RU";
    public static readonly string CODTAX_TX = "CODTAX_TX";
    public static readonly string CODTVA_TV = "CODTVA_TV";
    public static readonly string CODUNI_UC = "CODUNI_UC";
    public static readonly string DAPGST_RU = "DAPGST_RU";
    public static readonly string DEBVAL_RU = "DEBVAL_RU";
    /// <summary>
    /// The DTL and FLC columns come in two sets over the same seven tails: APP, ART, CEP, COM, DST,
    /// GLA and PRO.
    /// </summary>
    public static readonly string DTLAPP_RU = "DTLAPP_RU";
    public static readonly string DTLART_RU = "DTLART_RU";
    public static readonly string DTLCEP_RU = "DTLCEP_RU";
    public static readonly string DTLCOM_RU = "DTLCOM_RU";
    public static readonly string DTLDST_RU = "DTLDST_RU";
    public static readonly string DTLGLA_RU = "DTLGLA_RU";
    public static readonly string DTLPRO_RU = "DTLPRO_RU";
    public static readonly string EDTANN_RU = "EDTANN_RU";
    public static readonly string EDTAVT_RU = "EDTAVT_RU";
    public static readonly string FCPMHT_RU = "FCPMHT_RU";
    public static readonly string FCPTVA_RU = "FCPTVA_RU";
    public static readonly string FINVAL_RU = "FINVAL_RU";
    public static readonly string FLCAPP_RU = "FLCAPP_RU";
    public static readonly string FLCART_RU = "FLCART_RU";
    public static readonly string FLCCEP_RU = "FLCCEP_RU";
    public static readonly string FLCCOM_RU = "FLCCOM_RU";
    public static readonly string FLCDST_RU = "FLCDST_RU";
    public static readonly string FLCGLA_RU = "FLCGLA_RU";
    public static readonly string FLCPRO_RU = "FLCPRO_RU";
    /// <summary>
    /// Apart from the key, the only _XX columns here are GENLIG_XX and the shared ACTIVE_XX,
    /// ANNEEV_XX, ORDRES_XX, QCREAT_XX and QMODIF_XX.
    /// </summary>
    public static readonly string GENLIG_XX = "GENLIG_XX";
    public static readonly string LIBEDT_RU = "LIBEDT_RU";
    public static readonly string LIBRED_RU = "LIBRED_RU";
    public static readonly string LIBRUB_RU = "LIBRUB_RU";
    public static readonly string MNTENT_RU = "MNTENT_RU";
    public static readonly string MNTFIN_RU = "MNTFIN_RU";
    /// <summary>
    /// MODCAL_RU differs from PreflmdFields.MODCAL_RD only by suffix, and WDCODE_RU likewise
    /// differs from PreflmdFields.WDCODE_RD.
    /// </summary>
    public static readonly string MODCAL_RU = "MODCAL_RU";
    public static readonly string NATOPE_RU = "NATOPE_RU";
    public static readonly string ORDRES_XX = "ORDRES_XX";
    /// <summary>
    /// ORGCEP_RU, ORGCOM_RU and ORGPRO_RU reuse three of the DTL and FLC tails, while ORGPSU_RU has
    /// no DTL or FLC counterpart.
    /// </summary>
    public static readonly string ORGCEP_RU = "ORGCEP_RU";
    public static readonly string ORGCOM_RU = "ORGCOM_RU";
    public static readonly string ORGPRO_RU = "ORGPRO_RU";
    public static readonly string ORGPSU_RU = "ORGPSU_RU";
    /// <summary>
    /// PART01_RU to PART05_RU mirror the PART01_MA to PART05_MA run of PpmarcsFields with a
    /// different suffix.
    /// </summary>
    public static readonly string PART01_RU = "PART01_RU";
    public static readonly string PART02_RU = "PART02_RU";
    public static readonly string PART03_RU = "PART03_RU";
    public static readonly string PART04_RU = "PART04_RU";
    public static readonly string PART05_RU = "PART05_RU";
    /// <summary>
    /// Five PRX columns follow, with the tails ANX, FAC, GRL, ORI and TYP, all ending in _RU.
    /// </summary>
    public static readonly string PRXANX_RU = "PRXANX_RU";
    public static readonly string PRXFAC_RU = "PRXFAC_RU";
    public static readonly string PRXGRL_RU = "PRXGRL_RU";
    public static readonly string PRXORI_RU = "PRXORI_RU";
    public static readonly string PRXTYP_RU = "PRXTYP_RU";
    public static readonly string QCREAT_XX = "QCREAT_XX";
    public static readonly string QMODIF_XX = "QMODIF_XX";
    /// <summary>
    /// QTEEDT_RU, QTEFAC_RU and QTETYP_RU share the QTE stem with columns of PpallotFields,
    /// PpmarcsFields and PsurfacFields, but no whole string is the same.
    /// </summary>
    public static readonly string QTEEDT_RU = "QTEEDT_RU";
    public static readonly string QTEFAC_RU = "QTEFAC_RU";
    public static readonly string QTETYP_RU = "QTETYP_RU";
    public static readonly string RUBAPP_RU = "RUBAPP_RU";
    public static readonly string TTIFAC_RU = "TTIFAC_RU";
    public static readonly string TYPCAL_RU = "TYPCAL_RU";
    public static readonly string TYPEAV_RU = "TYPEAV_RU";
    public static readonly string WDCODE_RU = "WDCODE_RU";
}
