/*
 * Holds data only, with no logic; it shares the IDTCSA_SA and CODLOT_LS property names with
 * pcstart, and QUANTI_SD is a double that defaults to zero.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcstdrt
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODART_AR { get; set; }
        public string CODLOT_LS { get; set; }
        public string IDTCSA_SA { get; set; }
        public string IDTCSD_SD { get; set; }
        public ushort NUMLIG_SD { get; set; }
        public double QUANTI_SD { get; set; }
    }
}
