#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class premdet
    {
        public uint NUMENR_XX { get; set; }
        public string CPTTIE_BQ { get; set; }
        public string IDTRDE_RD { get; set; }
        public string IDTREM_RE { get; set; }
        public string TIEECH_RD { get; set; }
    }
}
