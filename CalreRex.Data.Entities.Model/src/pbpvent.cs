/*
 * Maps one pbpvent row to settable properties, mostly strings, with the int NBRCAI_BP, the double
 * PDSNET_BP and the ushort TRCNSU_BP. The string columns ORGBON_BP through ORGUTI_BP are separate
 * properties, and nothing in this class links them.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pbpvent
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CNTPES_XX { get; set; }
        public string CODAPP_AP { get; set; }
        public string CODDEN_DM { get; set; }
        public string CODRGL_RL { get; set; }
        public string CODTIE_TI { get; set; }
        public string DESTIN_XX { get; set; }
        public string IDENTP_SU { get; set; }
        public string IDTAPP_BP { get; set; }
        public string LOTPES_BP { get; set; }
        /// <summary>
        /// NBRCAI_BP is a signed int here, while pbpesee and pbprapp type the same name as ushort;
        /// a negative value, or one above 65535, fits here but not there.
        /// </summary>
        public int NBRCAI_BP { get; set; }
        public string NOMARC_MA { get; set; }
        public string NUMERO_BP { get; set; }
        public string NUMLIG_BP { get; set; }
        public string NUMPAL_BP { get; set; }
        public string ORGBON_BP { get; set; }
        public string ORGBSC_BP { get; set; }
        public string ORGCNT_BP { get; set; }
        public string ORGLOT_BP { get; set; }
        public string ORGNSA_BP { get; set; }
        public string ORGUTI_BP { get; set; }
        public double PDSNET_BP { get; set; }
        public ushort TRCNSU_BP { get; set; }
        public string TYPLIV_BP { get; set; }
        public string TYPVTL_BP { get; set; }
    }
}
