/*
 * Maps one pcaldoc row: NUMENR_XX and three string columns, including IDTCAL_CE as in pcalent.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcaldoc
    {
        public uint NUMENR_XX { get; set; }
        public string DOCPDF_XX { get; set; }
        public string HASHDC_XX { get; set; }
        public string IDTCAL_CE { get; set; }
    }
}
