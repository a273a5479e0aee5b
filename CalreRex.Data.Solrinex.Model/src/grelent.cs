/*
 * Plain data class of settable properties with no behaviour: a uint NUMENR_XX followed by four
 * string properties.
 */
#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class grelent
    {
        public uint NUMENR_XX { get; set; }
        public string IDRELT_RE { get; set; }
        public string CODRNT_NR { get; set; }
        public string TIEENT_RE { get; set; }
        public string VALEUR_RE { get; set; }
    }
}
