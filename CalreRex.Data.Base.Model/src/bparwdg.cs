/*
 * Row of string columns with a type and code pair, TYPACC_PW and CODACC_PW, next to a parameter
 * name and value.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class bparwdg
    {
        public uint NUMENR_XX { get; set; }
        public string CODACC_PW { get; set; }
        public string IDTPAR_PW { get; set; }
        public string NOMPRM_PW { get; set; }
        public string TYPACC_PW { get; set; }
        public string VALEUR_PW { get; set; }
    }
}
