/*
 * Maps one pcalech row; DATECH_CH is a non-nullable DateOnly, so an unset value reads as
 * DateOnly.MinValue rather than null, and the six doubles read as 0.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcalech
    {
        public uint NUMENR_XX { get; set; }
        public bool ACOMPT_CH { get; set; }
        public DateOnly DATECH_CH { get; set; }
        public string IDTCAL_CE { get; set; }
        public string LIBECH_CH { get; set; }
        public double MHTARF_CH { get; set; }
        public double MHTASJ_CH { get; set; }
        public double MHTNRF_CH { get; set; }
        public double MHTSUT_CH { get; set; }
        public double TOTRET_CH { get; set; }
        public double TOTTVA_CH { get; set; }
    }
}
