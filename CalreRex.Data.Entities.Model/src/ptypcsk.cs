/*
 * Row with three code strings and three double values, each 0.0 when unset.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class ptypcsk
    {
        public uint NUMENR_XX { get; set; }
        public string CODREF_CS { get; set; }
        public string CODTYP_CS { get; set; }
        public string CODTYP_TM { get; set; }
        public double POSSOC_CS { get; set; }
        public double TAINUM_CS { get; set; }
        public double TAISOC_CS { get; set; }
    }
}
