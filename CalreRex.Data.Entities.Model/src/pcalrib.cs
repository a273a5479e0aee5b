/*
 * Maps one pcalrib row: a non-nullable DateOnly DATECH_CH, typed as in pcalech, and two string
 * columns.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcalrib
    {
        public uint NUMENR_XX { get; set; }
        public DateOnly DATECH_CH { get; set; }
        public string IDTCAL_CE { get; set; }
        public string IDTETI_CR { get; set; }
    }
}
