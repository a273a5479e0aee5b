/*
 * Holds data only; it is laid out like pcstart but with SC-suffixed line fields and no price, and
 * it has the same IDTCSE_SE and CODART_AR string properties.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcstcmp
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODART_AR { get; set; }
        public string CODEMP_EM { get; set; }
        public string CODLOT_LS { get; set; }
        public string IDTCSC_SC { get; set; }
        public string IDTCSE_SE { get; set; }
        public string LIBELL_SC { get; set; }
        public ushort NUMLIG_SC { get; set; }
        public double QUANTI_SC { get; set; }
    }
}
