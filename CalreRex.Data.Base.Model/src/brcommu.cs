/*
 * Row whose ECHBLC_XX and ECHNOI_XX are bytes, so each holds only 0 to 255, next to postal and
 * city strings.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class brcommu
    {
        public uint NUMENR_XX { get; set; }
        public string CINSEE_XX { get; set; }
        public string CODPOS_XX { get; set; }
        public byte ECHBLC_XX { get; set; }
        public byte ECHNOI_XX { get; set; }
        public string NVILLE_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
    }
}
