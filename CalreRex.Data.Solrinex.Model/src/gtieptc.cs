/*
 * Plain data class with no logic: a uint NUMENR_XX, four strings, a non-nullable DateTime
 * TSTAMP_TP and a bool TRAITE_TP.
 */
#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class gtieptc
    {
        public uint NUMENR_XX { get; set; }
        public string CODTIE_TI { get; set; }
        public string CODEXT_TI { get; set; }
        public DateTime TSTAMP_TP { get; set; }
        public string QTRACE_TP { get; set; }
        public bool TRAITE_TP { get; set; }
        public string TPATCH_TP { get; set; }
    }
}
