/*
 * Holds data only, with no logic; it shares CODTIE_TI, CODTIE_TT, TYPTIE_TT and CODMOD_MF with
 * pcttrib and adds a PRCMNT_TT double and two bool flags, SUTACH_TT and SUTVTE_TT, which default
 * to false.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pctttie
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODMOD_MF { get; set; }
        public string CODSOC_SO { get; set; }
        public string CODTIE_TI { get; set; }
        public string CODTIE_TT { get; set; }
        public string INDCTT_TT { get; set; }
        public string MRGACH_TT { get; set; }
        public string MRGVTE_TT { get; set; }
        public string NUMCTT_TT { get; set; }
        public double PRCMNT_TT { get; set; }
        public bool SUTACH_TT { get; set; }
        public bool SUTVTE_TT { get; set; }
        public string TYPTIE_TT { get; set; }
    }
}
