/*
 * Holds one preflmd record as a settable property bag. CODREF_RL also appears on preflme.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class preflmd
    {
        public uint NUMENR_XX { get; set; }
        public string CODREF_RL { get; set; }
        public bool EDTPLO_RD { get; set; }
        public string MODCAL_RD { get; set; }
        public string NOMCHP_RD { get; set; }
        /// <summary>
        /// A ushort, limited to 0 to 65535.
        /// </summary>
        public ushort NUMTRI_RD { get; set; }
        /// <summary>
        /// A double, so fractional sizes are held in binary floating point.
        /// </summary>
        public double TAICHP_RD { get; set; }
        public string TYPCHG_RD { get; set; }
        public string WDCODE_RD { get; set; }
    }
}
