#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class prement
    {
        public uint NUMENR_XX { get; set; }
        public string CODMRG_MR { get; set; }
        public string CODSOC_SO { get; set; }
        public string CODTYP_TC { get; set; }
        public string CPTSOC_BQ { get; set; }
        public DateOnly DATREM_RE { get; set; }
        public DateOnly DATVAL_RE { get; set; }
        public string IDTREM_RE { get; set; }
        public string NUMDOC_RE { get; set; }
        public string TIEACH_RE { get; set; }
    }
}
