/*
 * Maps one pcptstk row; POSSOC_CS and VALCPT_CS are signed int, with a range of -2147483648 to
 * 2147483647.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcptstk
    {
        public uint NUMENR_XX { get; set; }
        public string CODSOC_SO { get; set; }
        public string CODTYP_CS { get; set; }
        public int POSSOC_CS { get; set; }
        public int VALCPT_CS { get; set; }
    }
}
