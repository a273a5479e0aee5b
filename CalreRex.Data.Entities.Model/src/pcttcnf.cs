/*
 * Holds data only, with no logic; LIMITE_XX and SEUIL1_XX are doubles, and nothing here orders
 * them or links them to ALERTE_XX.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcttcnf
    {
        public uint NUMENR_XX { get; set; }
        public bool ALERTE_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODSOC_SO { get; set; }
        public int INDCNF_XX { get; set; }
        public string INDCTT_TT { get; set; }
        public double LIMITE_XX { get; set; }
        public string NUMCTT_TT { get; set; }
        public double SEUIL1_XX { get; set; }
    }
}
