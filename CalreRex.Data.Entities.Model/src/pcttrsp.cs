#nullable disable

namespace CalreRex.Data.Entities.Model
{
    /// <summary>
    /// Broker (TYPTIE_VC "11") and press (TYPTIE_VC "12") of a grower's contract: one row a third,
    /// year, contract, index and type, naming the responsible third and its label.
    /// </summary>
    public partial class pcttrsp
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODRST_S_VC { get; set; }
        public string CODTIE_TI { get; set; }
        public string INDCTT_TT { get; set; }
        public string LIGCO_L_CO { get; set; }
        public string NUMCTT_TT { get; set; }
        public string TYPTIE_VC { get; set; }
    }
}
