/*
 * Holds one pprovaa record as a settable property bag. It pairs MIN and MAX doubles for DEG, PBB,
 * PDS and PRB, and it holds four ushort RDT values and a flag. No pair is checked, so a minimum
 * can exceed its maximum.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pprovaa
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODDEN_DM { get; set; }
        /// <summary>
        /// DEGMAX_XX and DEGMIN_XX are both doubles; the type does not require min ≤ max.
        /// </summary>
        public double DEGMAX_XX { get; set; }
        public double DEGMIN_XX { get; set; }
        public double HLCNET_XX { get; set; }
        public double PBBMAX_XX { get; set; }
        public double PBBMIN_XX { get; set; }
        public double PDSMAX_XX { get; set; }
        public double PDSMIN_XX { get; set; }
        public double PRBMAX_XX { get; set; }
        public double PRBMIN_XX { get; set; }
        public double PRCLIE_XX { get; set; }
        public double RDTBUT_XX { get; set; }
        /// <summary>
        /// Four ushort values, each limited to 0 to 65535.
        /// </summary>
        public ushort RDTJKG_XX { get; set; }
        public ushort RDTJLT_XX { get; set; }
        public ushort RDTVKG_XX { get; set; }
        public ushort RDTVLT_XX { get; set; }
        /// <summary>
        /// A plain bool with no third state.
        /// </summary>
        public bool REVBLQ_XX { get; set; }
        public string TYPEDR_XX { get; set; }
    }
}
