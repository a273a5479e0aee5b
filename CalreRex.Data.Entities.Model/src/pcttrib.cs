/*
 * Holds data only, with no logic. It has both CODTIE_TI and CODTIE_TT, two distinct string
 * properties, and also the ANNEEV_XX, INDCTT_TT and NUMCTT_TT trio found on the other ctt-named
 * classes.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcttrib
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODMOD_MF { get; set; }
        public string CODMRG_MR { get; set; }
        public string CODSOC_SO { get; set; }
        public string CODTIE_TI { get; set; }
        public string CODTIE_TT { get; set; }
        public int CPTTIE_BQ { get; set; }
        public string INDCTT_TT { get; set; }
        public string NUMCTT_TT { get; set; }
        public double POURCE_TT { get; set; }
        public string TIERIB_TR { get; set; }
        public string TYPTIE_TT { get; set; }
    }
}
