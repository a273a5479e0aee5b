#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pdrdoit
    {
        public uint NUMENR_XX { get; set; }
    }
}
