/*
 * Row that pairs CODUTI_UT with a domain and a login string.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class bssowin
    {
        public uint NUMENR_XX { get; set; }
        public string CODUTI_UT { get; set; }
        public string DOMAIN_XX { get; set; }
        public string WINUSR_XX { get; set; }
    }
}
