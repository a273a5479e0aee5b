#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcalrib
    {
        public uint NUMENR_XX { get; set; }
    }
}
