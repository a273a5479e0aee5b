/*
 * Holds data only; every field except the uint NUMENR_XX is a string, so nothing here checks
 * formats.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcstfac
    {
        public uint NUMENR_XX { get; set; }
        public string ANNFAC_SE { get; set; }
        public string CODECH_EC { get; set; }
        public string IDTCAL_CE { get; set; }
        public string IDTCSE_SE { get; set; }
        public string SOCFAC_SE { get; set; }
        public string TYPTIE_SE { get; set; }
    }
}
