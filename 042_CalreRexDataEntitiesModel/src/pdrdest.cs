#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pdrdest
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODSOC_SO { get; set; }
        public string DESTIN_XX { get; set; }
        public string LIVREU_XX { get; set; }
    }
}
