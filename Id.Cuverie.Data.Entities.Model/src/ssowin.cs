/*
 * Flat row of three strings, CODUTI_UT, DOMAIN_XX and WINUSR_XX, beside the uint counter.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class ssowin
    {
        public uint NUMENR_XX { get; set; }
        public string CODUTI_UT { get; set; }
        public string DOMAIN_XX { get; set; }
        public string WINUSR_XX { get; set; }
    }
}
