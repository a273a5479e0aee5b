/*
 * Row keyed by CODSOC_SO with a required DateOnly; QTESTK_SO is typed bool, not numeric.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class psocstk
    {
        public uint NUMENR_XX { get; set; }
        public string CODSOC_SO { get; set; }
        public DateOnly DEBSTK_SO { get; set; }
        public bool QTESTK_SO { get; set; }
        public string TIESTK_SO { get; set; }
    }
}
