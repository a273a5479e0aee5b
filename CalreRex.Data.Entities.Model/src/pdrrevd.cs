/*
 * Holds data only, with no logic. It stores five fixed slots instead of a collection; slot n, for
 * n from 1 to 5, is a DROITXX_n_XX decimal, a NBDROISX_n int and an EXEM1_Dn string. A sixth slot
 * would need a new property triple.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pdrrevd
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODAPP_AP { get; set; }
        public string IDENTP_SU { get; set; }
        public string LIVREU_XX { get; set; }
        public string PROLOT_DR { get; set; }
        public string PROSRF_DR { get; set; }
        public string NUMREC_X1 { get; set; }
        public string ETABDU_XX { get; set; }
        public uint NUMDOIT_XX { get; set; }
        /// <summary>
        /// A decimal, so amounts are stored in base ten without binary rounding, unlike the double
        /// fields in most other classes here.
        /// </summary>
        public decimal DROITXX_1_XX { get; set; }
        public int NBDROISX_1 { get; set; }
        public string EXEM1_D1 { get; set; }
        public decimal DROITXX_2_XX { get; set; }
        public int NBDROISX_2 { get; set; }
        public string EXEM1_D2 { get; set; }
        public decimal DROITXX_3_XX { get; set; }
        public int NBDROISX_3 { get; set; }
        public string EXEM1_D3 { get; set; }
        public decimal DROITXX_4_XX { get; set; }
        public int NBDROISX_4 { get; set; }
        public string EXEM1_D4 { get; set; }
        public decimal DROITXX_5_XX { get; set; }
        public int NBDROISX_5 { get; set; }
        public string EXEM1_D5 { get; set; }
    }
}
