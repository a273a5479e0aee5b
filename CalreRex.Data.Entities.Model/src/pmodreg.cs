/*
 * Holds one pmodreg record as a settable property bag. It has the common ACTIVE_XX, ORDRES_XX,
 * QCREAT_XX and QMODIF_XX members plus a code, labels and several flags. Nullable warnings are
 * off, so strings may be null.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pmodreg
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string CODETA_EE { get; set; }
        public string CODMOP_MF { get; set; }
        public string CODMRG_MR { get; set; }
        /// <summary>
        /// Five independent bools (EDTLET, EDTRIB, EDTRSO, GSTCMP, and TRFECR further down);
        /// nothing here constrains their combinations.
        /// </summary>
        public bool EDTLET_MR { get; set; }
        public bool EDTRIB_MR { get; set; }
        public bool EDTRSO_MR { get; set; }
        public bool GSTCMP_MR { get; set; }
        public string LIBECH_MR { get; set; }
        public string LIBMRG_MR { get; set; }
        public string LIBRED_MR { get; set; }
        /// <summary>
        /// Unsigned, so it cannot be negative.
        /// </summary>
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public bool TRFECR_MR { get; set; }
        public string TYPEFF_MR { get; set; }
        public string TYPMRG_MR { get; set; }
    }
}
