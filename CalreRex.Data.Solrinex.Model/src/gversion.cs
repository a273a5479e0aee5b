/*
 * Plain data class: a uint NUMENR_XX and three strings, NOMAPP_XX, VRSAPP_XX and TRCWDD_VS.
 */
#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class gversion
    {
        public uint NUMENR_XX { get; set; }
        public string NOMAPP_XX { get; set; }
        public string VRSAPP_XX { get; set; }
        public string TRCWDD_VS { get; set; }
    }
}
