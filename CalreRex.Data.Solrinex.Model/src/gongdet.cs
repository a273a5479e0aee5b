#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class gongdet
    {
        /// <summary>
        /// Entity read by ITabThirdDetailsManager, holding two strings of up to 100 characters.
        /// </summary>
        public uint NUMENR_XX { get; set; }
        public string CODONG_OT { get; set; }
        public string TYPTIE_TL { get; set; }
    }
}
