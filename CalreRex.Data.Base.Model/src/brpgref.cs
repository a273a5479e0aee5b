/*
 * Row of a uint NUMENR_XX and four string columns.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class brpgref
    {
        public uint NUMENR_XX { get; set; }
        public string CODPGR_XX { get; set; }
        public string LIBPGF_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
    }
}
