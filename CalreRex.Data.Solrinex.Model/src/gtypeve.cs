/*
 * Data class with only one property, the uint NUMENR_XX.
 */
#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class gtypeve
    {
        public uint NUMENR_XX { get; set; }
    }
}
