/*
 * Maps one pcomvaa row: NUMENR_XX and three string columns, each of which may be null.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcomvaa
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODCOM_CO { get; set; }
        public string CODDAP_DC { get; set; }
    }
}
