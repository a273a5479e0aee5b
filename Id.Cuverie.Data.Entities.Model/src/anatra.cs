/*
 * Declares a partial class of a uint NUMENR_XX and nine strings under disabled nullable analysis.
 * Every property except NUMENR_XX ends in _AG, including CODANA_AG, which also appears on anaeche
 * and anaelot.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class anatra
    {
        public uint NUMENR_XX { get; set; }
        public string AAPRST_AG { get; set; }
        public string AAVTFA_AG { get; set; }
        public string AENSMA_AG { get; set; }
        public string AFINFA_AG { get; set; }
        public string AFINFM_AG { get; set; }
        public string APDCMA_AG { get; set; }
        public string ASUIFA_AG { get; set; }
        public string ASUIFM_AG { get; set; }
        public string CODANA_AG { get; set; }
    }
}
