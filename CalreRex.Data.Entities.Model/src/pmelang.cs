/*
 * Holds one pmelang record with three DST strings, four ORG strings and a TYPDON_MG string. The
 * DST and ORG counts differ, so the two sets do not line up slot for slot.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pmelang
    {
        public uint NUMENR_XX { get; set; }
        public string DST001_MG { get; set; }
        public string DST002_MG { get; set; }
        public string DST003_MG { get; set; }
        public string ORG001_MG { get; set; }
        public string ORG002_MG { get; set; }
        public string ORG003_MG { get; set; }
        public string ORG004_MG { get; set; }
        public string TYPDON_MG { get; set; }
    }
}
