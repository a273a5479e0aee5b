/*
 * Holds the 33 pcttent column names as public static readonly strings, each equal to its
 * identifier, NUMENR_XX first and the rest sorted. Several stems here run past six letters, for
 * example DATDBVG_TT and UNIVOLUM_TT, so the names do not share one fixed length.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pcttent, as written.
/// </summary>
public static class PcttentFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ACTIVE_XX = "ACTIVE_XX";
    public static readonly string ANNDEB_TT = "ANNDEB_TT";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    public static readonly string ANNFIN_TT = "ANNFIN_TT";
    /// <summary>
    /// BECGARMA_XX sorts ahead of BECGARM_XX because the letter A comes before the underscore in
    /// ordinal order. The two differ by that single character, so a slip between them still
    /// compiles and yields the other column's text.
    /// </summary>
    public static readonly string BECGARMA_XX = "BECGARMA_XX";
    public static readonly string BECGARM_XX = "BECGARM_XX";
    public static readonly string CODNAC_NC = "CODNAC_NC";
    public static readonly string CODRSP_RP = "CODRSP_RP";
    public static readonly string CODSOC_SO = "CODSOC_SO";
    public static readonly string CODTIE_TI = "CODTIE_TI";
    public static readonly string DATDBVG_TT = "DATDBVG_TT";
    public static readonly string DATFNVG_TT = "DATFNVG_TT";
    public static readonly string DATSIG_TT = "DATSIG_TT";
    /// <summary>
    /// DBCONREC_TT and FNCONREC_TT share the CONREC stem but are split apart by the sort, with
    /// DESCTT, DESTIN and DURCTT between them.
    /// </summary>
    public static readonly string DBCONREC_TT = "DBCONREC_TT";
    public static readonly string DESCTT_TT = "DESCTT_TT";
    public static readonly string DESTIN_XX = "DESTIN_XX";
    public static readonly string DURCTT_TT = "DURCTT_TT";
    public static readonly string FNCONREC_TT = "FNCONREC_TT";
    public static readonly string GENLIG_XX = "GENLIG_XX";
    public static readonly string INDCTT_TT = "INDCTT_TT";
    public static readonly string LIBCTT_TT = "LIBCTT_TT";
    public static readonly string NUMCTT_TT = "NUMCTT_TT";
    public static readonly string PPAV_XX = "PPAV_XX";
    public static readonly string PRIMAXI_XX = "PRIMAXI_XX";
    public static readonly string PRIMINI_XX = "PRIMINI_XX";
    public static readonly string PROPADE_XX = "PROPADE_XX";
    public static readonly string SURFEN_TT = "SURFEN_TT";
    public static readonly string TTCIVC_TT = "TTCIVC_TT";
    public static readonly string TTIFAC_TT = "TTIFAC_TT";
    public static readonly string TYPCDI_TT = "TYPCDI_TT";
    public static readonly string TYPDOC_TT = "TYPDOC_TT";
    public static readonly string UNIVOLUM_TT = "UNIVOLUM_TT";
}
