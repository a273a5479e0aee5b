/*
 * Plain data class of four settable properties: a uint NUMENR_XX and three strings.
 */
#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class greldet
    {
        public uint NUMENR_XX { get; set; }
        public string IDRELT_RE { get; set; }
        public string CODTIE_TI { get; set; }
        public string VALEUR_RD { get; set; }
    }
}
