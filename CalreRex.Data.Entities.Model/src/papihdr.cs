/*
 * Maps one papihdr row: the CODAPI_AP column, typed as in papient, plus two more string columns.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class papihdr
    {
        public uint NUMENR_XX { get; set; }
        public string CODAPI_AP { get; set; }
        public string NOMHDR_AD { get; set; }
        public string VALHDR_AD { get; set; }
    }
}
