/*
 * Maps one pbprapp row to settable properties: strings, three ushort columns, three double columns
 * and the bool LIGTMP_BP. CNTPES_XX and NUMERO_BP are string columns whose names and types recur
 * in pbpesee, pbpsdoc and pbpvent.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pbprapp
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CNTPES_XX { get; set; }
        public string CODCEP_CE { get; set; }
        public string CODEQU_EQ { get; set; }
        public string COMETQ_BP { get; set; }
        public string DATCTT_BP { get; set; }
        public string HEUCTT_BP { get; set; }
        public string IDTAPP_BP { get; set; }
        public string IDTPAL_MP { get; set; }
        public bool LIGTMP_BP { get; set; }
        /// <summary>
        /// NBRCAI_BP is a ushort here but an int in pbpvent, so copying from pbpvent needs a cast
        /// that wraps when unchecked or throws when checked for values outside 0 to 65535.
        /// </summary>
        public ushort NBRCAI_BP { get; set; }
        public ushort NBRPAL_BP { get; set; }
        public string NUMCHR_BP { get; set; }
        public string NUMERO_BP { get; set; }
        public string NUMLIG_BP { get; set; }
        public string NUMPAL_BP { get; set; }
        public string NUMSAI_BP { get; set; }
        /// <summary>
        /// PDSATR_BP, PDSBRT_BP and PDSNET_BP are independent doubles; nothing in this class
        /// computes one from the others.
        /// </summary>
        public double PDSATR_BP { get; set; }
        public double PDSBRT_BP { get; set; }
        public double PDSNET_BP { get; set; }
        public string SRFCID_BP { get; set; }
        public string SRFCTI_BP { get; set; }
        public string TRCDAT_BP { get; set; }
        public string TRCHEU_BP { get; set; }
        public ushort TRCNSU_BP { get; set; }
        public string TRCOBS_BP { get; set; }
        public string TRCTYP_BP { get; set; }
        public string TRCUTI_BP { get; set; }
        public string TYPCAI_BP { get; set; }
        public string TYPPAL_BP { get; set; }
    }
}
