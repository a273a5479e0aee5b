/*
 * Holds one prendte record: NUMENR_XX plus one string.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class prendte
    {
        public uint NUMENR_XX { get; set; }
        public string CODRDT_RD { get; set; }
    }
}
