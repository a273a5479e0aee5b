#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcmvcso
    {
        public uint NUMENR_XX { get; set; }
        public int TAUCHG_CH { get; set; }
    }
}
