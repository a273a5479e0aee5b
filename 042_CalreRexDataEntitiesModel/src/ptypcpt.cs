#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class ptypcpt
    {
        public uint NUMENR_XX { get; set; }
        public string CODREF_TC { get; set; }
        public string CODTYP_TC { get; set; }
        public string LIBEDT_TC { get; set; }
        public string LIBTYP_TC { get; set; }
        public string NATURE_TC { get; set; }
        public int POSANN_TC { get; set; }
        public int POSSOC_TC { get; set; }
        public int POSTFA_TC { get; set; }
        public double TAIANN_TC { get; set; }
        public string TAITFA_TC { get; set; }
        public string TXTFIX_TC { get; set; }
    }
}
