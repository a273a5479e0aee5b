/*
 * Holds one prespon record as a settable property bag. It has the common ACTIVE_XX, ORDRES_XX,
 * QCREAT_XX and QMODIF_XX members plus name, contact and flag properties. Nullable warnings are
 * off, so strings may be null.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class prespon
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODRSP_RP { get; set; }
        /// <summary>
        /// Two strings whose names differ only in the final suffix; the type treats them as
        /// unrelated.
        /// </summary>
        public string CODRST_S_RE { get; set; }
        public string CODRST_S_VC { get; set; }
        public string CODSOC_SO { get; set; }
        /// <summary>
        /// A plain string, so the type checks no address format.
        /// </summary>
        public string EMAIL1_XX { get; set; }
        public string NOMRED_RP { get; set; }
        public string NOMRSP_RP { get; set; }
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        /// <summary>
        /// Two independent bools with no enforced combination.
        /// </summary>
        public bool RSPCNT_RP { get; set; }
        public bool RSPEQU_RP { get; set; }
        public string TELPOR_XX { get; set; }
        public string TYPTIE_VC { get; set; }
    }
}
