/*
 * Plain data class: uint NUMENR_XX, string CODTIE_TI and uint LIGOBS_TI.
 */
#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class gtierso
    {
        public uint NUMENR_XX { get; set; }
        public string CODTIE_TI { get; set; }
        public uint LIGOBS_TI { get; set; }
    }
}
