#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pgnqdet
    {
        public uint NUMENR_XX { get; set; }
        public string CODGNQ_GN { get; set; }
        public string CODNOT_NQ { get; set; }
    }
}
