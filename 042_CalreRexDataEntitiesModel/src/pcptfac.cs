#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcptfac
    {
        public uint NUMENR_XX { get; set; }
        public decimal VALCPT_CF { get; set; }
    }
}
