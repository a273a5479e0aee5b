/*
 * Holds one premdet record as a settable property bag. IDTREM_RE shares its name with prement, and
 * IDTRDE_RD shares its name with prdtdoc.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class premdet
    {
        public uint NUMENR_XX { get; set; }
        public bool AVIEDT_RD { get; set; }
        /// <summary>
        /// A signed int, so negative values are accepted.
        /// </summary>
        public int CPTTIE_BQ { get; set; }
        public string IDTRDE_RD { get; set; }
        public string IDTREM_RE { get; set; }
        public bool LETEDT_RD { get; set; }
        /// <summary>
        /// A double, so amounts are subject to binary rounding, unlike the decimal on pmcsdet.
        /// </summary>
        public double MNTREM_RD { get; set; }
        public bool MODMAN_RD { get; set; }
        public string TIEECH_RD { get; set; }
        public string TIEFAC_RD { get; set; }
        public string TIEPRS_RD { get; set; }
        public string TYPTRF_RD { get; set; }
    }
}
