/*
 * Holds the largest field set in this group, with no logic. It mixes typed values (DateOnly,
 * double, bool) with many strings, and nothing here converts or validates those strings.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcttent
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string ANNDEB_TT { get; set; }
        public string ANNEEV_XX { get; set; }
        public string ANNFIN_TT { get; set; }
        public string BECGARMA_XX { get; set; }
        public string BECGARM_XX { get; set; }
        public string CODNAC_NC { get; set; }
        public string CODRSP_RP { get; set; }
        public string CODSOC_SO { get; set; }
        public string CODTIE_TI { get; set; }
        /// <summary>
        /// DATDBVG_TT and DATFNVG_TT are strings, unlike the DateOnly DATSIG_TT, so their type
        /// enforces no format and either may be null.
        /// </summary>
        public string DATDBVG_TT { get; set; }
        public string DATFNVG_TT { get; set; }
        public DateOnly DATSIG_TT { get; set; }
        public string DBCONREC_TT { get; set; }
        public string DESCTT_TT { get; set; }
        public string DESTIN_XX { get; set; }
        /// <summary>
        /// A double defaults to zero, so an unset DURCTT_TT or SURFEN_TT cannot be told apart from
        /// a stored zero.
        /// </summary>
        public double DURCTT_TT { get; set; }
        public string FNCONREC_TT { get; set; }
        public string GENLIG_XX { get; set; }
        public string INDCTT_TT { get; set; }
        public string LIBCTT_TT { get; set; }
        public string NUMCTT_TT { get; set; }
        public string PPAV_XX { get; set; }
        public string PRIMAXI_XX { get; set; }
        public string PRIMINI_XX { get; set; }
        public string PROPADE_XX { get; set; }
        public double SURFEN_TT { get; set; }
        public string TTCIVC_TT { get; set; }
        public string TTIFAC_TT { get; set; }
        /// <summary>
        /// A bool that defaults to false, unlike TYPDOC_TT, which is a string.
        /// </summary>
        public bool TYPCDI_TT { get; set; }
        public string TYPDOC_TT { get; set; }
        public string UNIVOLUM_TT { get; set; }
    }
}
