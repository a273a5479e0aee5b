#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pechent
    {
        public uint NUMENR_XX { get; set; }
    }
}
