/*
 * Minimal row holding the uint counter and two strings, CODSIT_SE and CODUTI_UT.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class situti
    {
        public uint NUMENR_XX { get; set; }
        public string CODSIT_SE { get; set; }
        public string CODUTI_UT { get; set; }
    }
}
