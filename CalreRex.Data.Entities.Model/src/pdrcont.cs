/*
 * Holds data only, with no logic; KILDRO_DR, KILLIV_DR and SURFCO_SU are doubles that default to
 * zero, and nothing here relates them to each other or sets bounds on them.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pdrcont
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODAPP_AP { get; set; }
        public string CODRGL_RL { get; set; }
        public string INDCTT_TT { get; set; }
        public double KILDRO_DR { get; set; }
        public double KILLIV_DR { get; set; }
        public string LIVREU_XX { get; set; }
        public string NUMCTT_TT { get; set; }
        public string SOCIET_TT { get; set; }
        public double SURFCO_SU { get; set; }
    }
}
