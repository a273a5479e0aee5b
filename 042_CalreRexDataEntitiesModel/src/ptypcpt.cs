#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class ptypcpt
    {
        public uint NUMENR_XX { get; set; }
        public string CODTYP_TC { get; set; }
        public string LIBEDT_TC { get; set; }
        public string NATURE_TC { get; set; }
    }
}
