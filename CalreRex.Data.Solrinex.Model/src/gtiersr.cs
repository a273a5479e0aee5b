/*
 * Data class whose only property is the uint NUMENR_XX.
 */
#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class gtiersr
    {
        public uint NUMENR_XX { get; set; }
    }
}
