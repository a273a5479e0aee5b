/*
 * Row of a TYPDON_TC string, three COD00x_TC strings, ANNEEV_XX and an XCLE01_TC string.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class ptrscod
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string COD001_TC { get; set; }
        public string COD002_TC { get; set; }
        public string COD003_TC { get; set; }
        public string TYPDON_TC { get; set; }
        public string XCLE01_TC { get; set; }
    }
}
