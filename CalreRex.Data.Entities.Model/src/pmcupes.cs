/*
 * Holds one pmcupes record as a settable property bag with two counts, two weights and flags, and
 * no behaviour.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pmcupes
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string IDTACT_MA { get; set; }
        public string IDTPES_PP { get; set; }
        public bool IGNPRE_PP { get; set; }
        /// <summary>
        /// Both counts are ushort, limited to 0 to 65535.
        /// </summary>
        public ushort NBRCAI_PP { get; set; }
        public ushort NBRPAL_BP { get; set; }
        /// <summary>
        /// Gross and net weights are independent doubles; nothing here keeps the net value at or
        /// below the gross value.
        /// </summary>
        public double PDSBRT_PP { get; set; }
        public double PDSNET_PP { get; set; }
        public string TYPCAI_PP { get; set; }
        public string TYPPAL_PP { get; set; }
    }
}
