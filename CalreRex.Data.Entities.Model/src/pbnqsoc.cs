/*
 * Maps one pbnqsoc row, largely string columns, with the signed int CPTSOC_BQ and the bools
 * DEFSOC_BQ and DEFTIE_BQ. Several column names here, such as CODBNQ_BQ, CODMOD_MF, CODTIE_TI,
 * DEFTIE_BQ and IBAN01_BQ to IBAN03_BQ, also appear in pbnqtie with the same types.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pbnqsoc
    {
        public uint NUMENR_XX { get; set; }
        public string CBANQU_BQ { get; set; }
        public string CGUICH_BQ { get; set; }
        public string CLERIB_BQ { get; set; }
        public string CODBNQ_BQ { get; set; }
        public string CODMOD_MF { get; set; }
        public string CODSOC_SO { get; set; }
        public string CODTIE_TI { get; set; }
        public string CODVNT_VR { get; set; }
        /// <summary>
        /// CPTSOC_BQ is a signed int, unlike NUMENR_XX, so it can be negative.
        /// </summary>
        public int CPTSOC_BQ { get; set; }
        public bool DEFSOC_BQ { get; set; }
        public bool DEFTIE_BQ { get; set; }
        public string DOMIC1_BQ { get; set; }
        public string DOMIC2_BQ { get; set; }
        public string EMTLCR_BQ { get; set; }
        public string EMTPRE_BQ { get; set; }
        public string EMTVIR_BQ { get; set; }
        public string IBAN01_BQ { get; set; }
        public string IBAN02_BQ { get; set; }
        public string IBAN03_BQ { get; set; }
        public string IDCREA_BQ { get; set; }
        public string LIBELL_BQ { get; set; }
        public string NUMCPT_BQ { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
    }
}
