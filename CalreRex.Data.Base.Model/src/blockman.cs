/*
 * Row whose DATHEU_BG is held as a string, not as a date type, next to the uint columns INSTAN_XX
 * and NLIGNE_BG.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class blockman
    {
        public uint NUMENR_XX { get; set; }
        public string CODUTI_UT { get; set; }
        public string DATHEU_BG { get; set; }
        public uint INSTAN_XX { get; set; }
        public uint NLIGNE_BG { get; set; }
        public string NOMAPP_XX { get; set; }
        public string NOMDBA_XX { get; set; }
        public string NTABLE_BG { get; set; }
    }
}
