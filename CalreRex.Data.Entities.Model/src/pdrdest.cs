/*
 * Holds data only, with no logic. It repeats pcrdcont's KILDRO_DR, KILLIV_DR and SURFCO_SU, adds
 * KILEXT_DR, and carries CODSOC_SO and CODDEN_DM in place of pdrcont's contract fields.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pdrdest
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODAPP_AP { get; set; }
        public string CODDEN_DM { get; set; }
        public string CODRGL_RL { get; set; }
        public string CODSOC_SO { get; set; }
        public string DESTIN_XX { get; set; }
        public double KILDRO_DR { get; set; }
        public double KILEXT_DR { get; set; }
        public double KILLIV_DR { get; set; }
        public string LIVREU_XX { get; set; }
        public double SURFCO_SU { get; set; }
        public string TYPENG_EN { get; set; }
    }
}
