/*
 * Holds data only; it repeats CODSOC_SO, CODTYP_CS and NUMERO_SE from pcstent and has IDTCSE_HE
 * where pcstent has IDTCSE_SE.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class phiscse
    {
        public uint NUMENR_XX { get; set; }
        public string CODSOC_SO { get; set; }
        public string CODTYP_CS { get; set; }
        public string IDTCSE_HE { get; set; }
        public string NUMERO_SE { get; set; }
    }
}
