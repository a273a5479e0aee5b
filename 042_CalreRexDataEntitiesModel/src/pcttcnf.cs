#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcttcnf
    {
        public uint NUMENR_XX { get; set; }
        public string ALERTE_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODSOC_SO { get; set; }
        public double INDCNF_XX { get; set; }
        public string INDCTT_TT { get; set; }
        public string LIMITE_XX { get; set; }
        public string NUMCTT_TT { get; set; }
        public double SEUIL1_XX { get; set; }
    }
}
