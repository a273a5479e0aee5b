/*
 * Plain data class: a uint NUMENR_XX, four strings and the double VALNUM_DP, which defaults to 0.
 */
#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class gtiersd
    {
        public uint NUMENR_XX { get; set; }
        public string CODTIE_TI { get; set; }
        public string CODDON_DP { get; set; }
        public string VALCOD_DP { get; set; }
        public double VALNUM_DP { get; set; }
        public string VALTXT_DP { get; set; }
    }
}
