#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class partass
    {
        public uint NUMENR_XX { get; set; }
    }
}
