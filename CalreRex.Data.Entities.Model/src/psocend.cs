/*
 * Row whose two DateOnly values are nullable, so either bound may be absent; it shares CODESO_ES
 * and CODSOC_SO names with psocene.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class psocend
    {
        public uint NUMENR_XX { get; set; }
        public string CODESO_ES { get; set; }
        public string CODSOC_SO { get; set; }
        public DateOnly? DATDEB_ES { get; set; }
        public DateOnly? DATFIN_ES { get; set; }
        public string NOMSOC_ES { get; set; }
    }
}
