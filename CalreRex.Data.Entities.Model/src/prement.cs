/*
 * Holds one prement record as a large settable property bag with no behaviour. Its four dates are
 * DateOnly, so none can be null and none has a time part. The type enforces no order among them.
 * CODMRG_MR and CODMOD_MF also appear on pmodreg, and IDTREM_RE also appears on premdet.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class prement
    {
        public uint NUMENR_XX { get; set; }
        public bool ARFDEC_RE { get; set; }
        public string CODMOD_MF { get; set; }
        public string CODMRG_MR { get; set; }
        public string CODPRB_PB { get; set; }
        public string CODSOC_SO { get; set; }
        public string CODTYP_TC { get; set; }
        /// <summary>
        /// A signed int, so negative values are accepted.
        /// </summary>
        public int CPTSOC_BQ { get; set; }
        /// <summary>
        /// Four independent DateOnly values; the type does not require DATDEB_RE to precede
        /// DATBUT_RE or any other ordering.
        /// </summary>
        public DateOnly DATBUT_RE { get; set; }
        public DateOnly DATDEB_RE { get; set; }
        public DateOnly DATREM_RE { get; set; }
        public DateOnly DATVAL_RE { get; set; }
        public string ETATRM_RE { get; set; }
        public string EXTFIC_RE { get; set; }
        public string IDTREM_RE { get; set; }
        public string LIBEDT_RE { get; set; }
        public string LIBREM_RE { get; set; }
        public string MTSEPA_RE { get; set; }
        public string NOMFIC_RE { get; set; }
        public string NUMDOC_RE { get; set; }
        public string PFXFIC_RE { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        /// <summary>
        /// Plain bools (ARFDEC_RE above and REMBNQ_RE here) have no third state.
        /// </summary>
        public bool REMBNQ_RE { get; set; }
        public string TIEACH_RE { get; set; }
        public string TYPEAV_RE { get; set; }
    }
}
