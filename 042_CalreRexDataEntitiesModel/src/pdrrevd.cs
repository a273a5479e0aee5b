#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pdrrevd
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODAPP_AP { get; set; }
        public string IDENTP_SU { get; set; }
        public string LIVREU_XX { get; set; }
        public string PROLOT_DR { get; set; }
        public string PROSRF_DR { get; set; }
    }
}
