/*
 * Holds one prubcat record as a settable property bag dominated by independent bool flags, with no
 * behaviour. It has the common ACTIVE_XX, ORDRES_XX, QCREAT_XX and QMODIF_XX members. Nothing in
 * the type constrains which flags may be set together.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class prubcat
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string ASJTIE_RC { get; set; }
        public string CODCAR_RC { get; set; }
        /// <summary>
        /// Each of these bools is independent and has no third state.
        /// </summary>
        public bool DAPGST_RC { get; set; }
        public bool DAPTQT_RC { get; set; }
        public bool DETCNT_RC { get; set; }
        public bool EDTAVT_RC { get; set; }
        public bool EDTLIB_RC { get; set; }
        public bool EDTQTE_RC { get; set; }
        public bool EDTSTO_RC { get; set; }
        public bool EDTTOQ_RC { get; set; }
        public string LIBCAR_RC { get; set; }
        public string LIBRED_RC { get; set; }
        /// <summary>
        /// MNTENT_RC and MNTFIN_RC are strings, so the type enforces no numeric format on them.
        /// </summary>
        public string MNTENT_RC { get; set; }
        public string MNTFIN_RC { get; set; }
        public string NATOPE_RC { get; set; }
        /// <summary>
        /// Unsigned, so it cannot be negative.
        /// </summary>
        public uint ORDRES_XX { get; set; }
        public bool PUMOCG_RC { get; set; }
        public bool PUMOGL_RC { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        /// <summary>
        /// A second group of independent bools, with nothing enforcing their combinations.
        /// </summary>
        public bool QTEREF_RC { get; set; }
        public bool TOTQTE_RC { get; set; }
        public bool TVARBF_RC { get; set; }
        public bool TYPCOU_RC { get; set; }
        public bool TYPRET_RC { get; set; }
    }
}
