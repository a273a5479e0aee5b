/*
 * Two-field row pairing the NUMENR_XX number with an IDTDRT_DR string.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class psaiatd
    {
        public uint NUMENR_XX { get; set; }
        public string IDTDRT_DR { get; set; }
    }
}
