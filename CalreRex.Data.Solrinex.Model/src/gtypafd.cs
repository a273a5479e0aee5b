/*
 * Data class holding just the uint property NUMENR_XX.
 */
#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class gtypafd
    {
        public uint NUMENR_XX { get; set; }
    }
}
