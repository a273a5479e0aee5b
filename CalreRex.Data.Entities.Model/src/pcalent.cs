/*
 * Maps one pcalent row to settable properties. DATDOC_CE is a non-nullable DateOnly, so a new
 * instance holds DateOnly.MinValue until it is set, and NUMORF_OF is a uint that starts at 0.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcalent
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        /// <summary>
        /// AVOIRX_CE is the only bool in this class and defaults to false.
        /// </summary>
        public bool AVOIRX_CE { get; set; }
        public string CODCPT_CE { get; set; }
        public string CODMOD_MF { get; set; }
        public string CODSOC_SO { get; set; }
        public DateOnly DATDOC_CE { get; set; }
        public string IDTCAL_CE { get; set; }
        public string LIBEL1_CE { get; set; }
        public string LIBEL2_CE { get; set; }
        public string NUMDOC_CE { get; set; }
        public uint NUMORF_OF { get; set; }
        public string TIEACH_CE { get; set; }
        public string TIEFAC_CE { get; set; }
        public string TIEPRS_CE { get; set; }
        public string TYPEAV_CE { get; set; }
        public string TYPTIE_CE { get; set; }
    }
}
