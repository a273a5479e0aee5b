/*
 * Holds one pprocso record. Its CODPCS_PC string also appears on pmcsent.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pprocso
    {
        public uint NUMENR_XX { get; set; }
        public string CODPCS_PC { get; set; }
        public string LIBPCS_PC { get; set; }
        public string TYPGST_PC { get; set; }
    }
}
