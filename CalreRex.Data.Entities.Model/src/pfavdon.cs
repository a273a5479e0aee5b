/*
 * Holds a uint and four strings, none of which this class checks or fills.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pfavdon
    {
        public uint NUMENR_XX { get; set; }
        public string CODDON_FD { get; set; }
        public string CODUTI_UT { get; set; }
        public string IDTFAV_FD { get; set; }
        public string TYPDON_FD { get; set; }
    }
}
