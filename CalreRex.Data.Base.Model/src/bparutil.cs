/*
 * Row tied to a CODUTI_UT, with a window name, a parameter name and two value strings.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class bparutil
    {
        public uint NUMENR_XX { get; set; }
        public string CODUTI_UT { get; set; }
        public string NOMFEN_XX { get; set; }
        public string NOMPRM_XX { get; set; }
        public string VALMEM_XX { get; set; }
        public string VALTXT_XX { get; set; }
    }
}
