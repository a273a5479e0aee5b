/*
 * Data class whose single property is the uint NUMENR_XX.
 */
#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class gtypaff
    {
        public uint NUMENR_XX { get; set; }
    }
}
