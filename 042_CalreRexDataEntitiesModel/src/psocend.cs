#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class psocend
    {
        public uint NUMENR_XX { get; set; }
        public string CODESO_ES { get; set; }
        public string CODSOC_SO { get; set; }
        public bool? DATDEB_ES { get; set; }
        public bool? DATFIN_ES { get; set; }
        public string NOMSOC_ES { get; set; }
    }
}
