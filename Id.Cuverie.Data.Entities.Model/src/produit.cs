/*
 * Pure data row of dozens of string columns, with doubles and one int mixed in. It has several
 * fixed numbered groups: CODMA1_PR to CODMA3_PR, TAXMA1_PR to TAXMA3_PR, VATXT1_PR to VATXT8_PR,
 * and _01/_02 pairs of VOLCLQ, VOLNMC and VOLVDG. It has no behaviour, so all strings start null
 * and all numbers start at 0.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class produit
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEP_PR { get; set; }
        public double ARCVOL_PR { get; set; }
        public string ARTREG_PR { get; set; }
        public double ASEUIL_PR { get; set; }
        public string CATFER_PR { get; set; }
        public string CATMIX_PR { get; set; }
        public string CCHARG_XX { get; set; }
        public string CODCCH_CS { get; set; }
        public string CODCEP_CE { get; set; }
        public string CODCRU_CR { get; set; }
        public string CODFCR_FC { get; set; }
        public string CODFPR_FP { get; set; }
        public string CODING_IG { get; set; }
        /// <summary>
        /// CODMA1_PR to CODMA3_PR are strings, and TAXMA1_PR to TAXMA3_PR below are doubles with
        /// the same digits; nothing in this class links a code slot to its numbered partner.
        /// </summary>
        public string CODMA1_PR { get; set; }
        public string CODMA2_PR { get; set; }
        public string CODMA3_PR { get; set; }
        public string CODPRO_PR { get; set; }
        public string CODREV_RV { get; set; }
        public string CODSOC_SO { get; set; }
        public string CODSTA_ST { get; set; }
        public string CODTFR_FT { get; set; }
        public string COMMEN_PR { get; set; }
        public double CONCEN_PR { get; set; }
        public string COULEU_CE { get; set; }
        public string COULEU_PR { get; set; }
        /// <summary>
        /// COUPLA_XX is the only int column, and an unset value reads as 0.
        /// </summary>
        public int COUPLA_XX { get; set; }
        public string CPRPAR_PR { get; set; }
        public double CSEUIL_PR { get; set; }
        public string DATCRE_PR { get; set; }
        public string DESMAN_PR { get; set; }
        public double ECHDEG_PR { get; set; }
        public string GESCOM_PR { get; set; }
        public string GESDLU_PR { get; set; }
        public string GESLOT_PR { get; set; }
        public string GESOEN_PR { get; set; }
        public string LIBPRO_PR { get; set; }
        public string MARQUE_PR { get; set; }
        public string NUMLOT_PO { get; set; }
        public string OBDEG1_PR { get; set; }
        public string OBDEG2_PR { get; set; }
        public string ORIGIN_PR { get; set; }
        public string PACTIF_PR { get; set; }
        public string PLANCH_PR { get; set; }
        public double POCOEF_PR { get; set; }
        public string POSQTE_PR { get; set; }
        public string POUNIS_PR { get; set; }
        public string PROBAS_PR { get; set; }
        public string PROFAB_PR { get; set; }
        public string PRONET_PR { get; set; }
        public string REGASS_PR { get; set; }
        /// <summary>
        /// The TAXMA doubles default to 0, so a row with no value set cannot be told apart from one
        /// stored as 0.
        /// </summary>
        public double TAXMA1_PR { get; set; }
        public double TAXMA2_PR { get; set; }
        public double TAXMA3_PR { get; set; }
        public string TYPPRO_PR { get; set; }
        public string TYPRAI_PR { get; set; }
        public string UNITEP_PR { get; set; }
        public string VALEUR_PR { get; set; }
        /// <summary>
        /// Eight fixed string slots, VATXT1_PR to VATXT8_PR; a ninth would need a new property.
        /// </summary>
        public string VATXT1_PR { get; set; }
        public string VATXT2_PR { get; set; }
        public string VATXT3_PR { get; set; }
        public string VATXT4_PR { get; set; }
        public string VATXT5_PR { get; set; }
        public string VATXT6_PR { get; set; }
        public string VATXT7_PR { get; set; }
        public string VATXT8_PR { get; set; }
        /// <summary>
        /// VOLCLQ, VOLNMC and VOLVDG each come as an _01 and _02 pair of doubles; these six are
        /// independent properties with no computed total.
        /// </summary>
        public double VOLCLQ_01 { get; set; }
        public double VOLCLQ_02 { get; set; }
        public double VOLNMC_01 { get; set; }
        public double VOLNMC_02 { get; set; }
        public double VOLVDG_01 { get; set; }
        public double VOLVDG_02 { get; set; }
    }
}
