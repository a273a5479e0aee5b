/*
 * Maps one partass row: NUMENR_XX plus two string columns, either of which may be null.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class partass
    {
        public uint NUMENR_XX { get; set; }
        public string ARTDRT_AA { get; set; }
        public string ARTPHY_AA { get; set; }
    }
}
