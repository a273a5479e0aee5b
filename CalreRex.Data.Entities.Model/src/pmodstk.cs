/*
 * Holds one pmodstk record as a settable property bag of one code, a CODTYP_TM also found on
 * pmcsent, four strings and several flags.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pmodstk
    {
        public uint NUMENR_XX { get; set; }
        public bool BLEVOL_MS { get; set; }
        public string CODMOD_MS { get; set; }
        public string CODTYP_TM { get; set; }
        public bool FACTUR_MS { get; set; }
        public bool MAJDRT_MS { get; set; }
        public bool MAJPHY_MS { get; set; }
        /// <summary>
        /// PREENT and PRESOR, and RELENT and RELSOR below, form ENT/SOR pairs of plain strings with
        /// no enforced relation.
        /// </summary>
        public string PREENT_MS { get; set; }
        public string PRESOR_MS { get; set; }
        public string RELENT_MS { get; set; }
        public string RELSOR_MS { get; set; }
        /// <summary>
        /// Four independent RGI bools; nothing here constrains which may be set together.
        /// </summary>
        public bool RGIACT_MS { get; set; }
        public bool RGIDSA_MS { get; set; }
        public bool RGITRS_MS { get; set; }
        public bool RGIVEH_MS { get; set; }
    }
}
