/*
 * Declares a partial class of eight strings, one double VOLREE_CH and a uint NUMENR_XX; its date
 * and hour pairs, DATDEC_CH with HEUDEC_CH and DATMVT_MV with HEUMVT_MV, are strings, not DateTime
 * values.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class chaptad
    {
        public uint NUMENR_XX { get; set; }
        public string CODCUV_CU { get; set; }
        public string CUVLIQ_01 { get; set; }
        public string DATDEC_CH { get; set; }
        public string DATMVT_MV { get; set; }
        public string HEUDEC_CH { get; set; }
        public string HEUMVT_MV { get; set; }
        public string NUMMVT_MV { get; set; }
        public string OBSERV_CH { get; set; }
        public double VOLREE_CH { get; set; }
    }
}
