/*
 * Holds one wide record of 65 properties: a uint NUMENR_XX, 14 doubles, three ints and 47 strings.
 * The partial keyword lets other declarations add members to the same class. With nullable
 * annotations disabled, the strings may be null without compiler warnings, and a new instance
 * starts with every string null and every number at zero. CODCUV_CU appears with the same name and
 * type in cuvabaq, cuvope, evenfut, invcuvd, inventd, mixtiond, mvtaff and mvtlcc.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class cuve
    {
        public uint NUMENR_XX { get; set; }
        public string ACTIVE_CU { get; set; }
        public string AGITAT_CU { get; set; }
        public string AJMCHA_CU { get; set; }
        public string ANNFAB_CU { get; set; }
        public string ANOCHA_CU { get; set; }
        public string ARCPRO_CU { get; set; }
        public double ARCVOL_CU { get; set; }
        public string BELOND_CU { get; set; }
        public double CAPACI_CU { get; set; }
        public string CAZANO_CU { get; set; }
        public string CAZEFF_CU { get; set; }
        public string CHAPTA_CU { get; set; }
        public string CODBAR_CU { get; set; }
        public string CODCHA_CH { get; set; }
        public string CODCUV_CU { get; set; }
        public string CODLIE_LI { get; set; }
        public string CODPRO_PR { get; set; }
        public string CODSIT_SE { get; set; }
        public string CODSTA_ST { get; set; }
        /// <summary>
        /// COORDX_CU and COORDY_CU are separate doubles. If they are never assigned, they read 0
        /// and 0, which cannot be told apart from stored zeros.
        /// </summary>
        public double COORDX_CU { get; set; }
        public double COORDY_CU { get; set; }
        public string CPRDES_CU { get; set; }
        public double CPRVOL_CU { get; set; }
        public string CREGIE_CU { get; set; }
        public double CRMAXI_CU { get; set; }
        public double CRMINI_CU { get; set; }
        public string CUVFUT_CU { get; set; }
        public string DATDER_CU { get; set; }
        public string DATMOU_CU { get; set; }
        public string DATSER_CU { get; set; }
        /// <summary>
        /// DIMENS_CU, HAUTEU_CU and NIVEAU_CU are ints. Assigning a double to one of them needs an
        /// explicit cast that truncates toward zero, so 152.9 becomes 152.
        /// </summary>
        public int DIMENS_CU { get; set; }
        public string FERMOU_CU { get; set; }
        public string FICTIV_CU { get; set; }
        public string FORMCU_CU { get; set; }
        public string FOURNI_CU { get; set; }
        /// <summary>
        /// HAUTEU_CU is an int here, while cuvabaq holds HAUTEU_CQ as a string, so moving a value
        /// between the two needs parsing or formatting.
        /// </summary>
        public int HAUTEU_CU { get; set; }
        public string HEUDER_CU { get; set; }
        public string HEUMOU_CU { get; set; }
        public string LEVURE_CU { get; set; }
        public string LOTFUT_CU { get; set; }
        public string MVTPRO_CU { get; set; }
        public string MVTPRV_CU { get; set; }
        public double MVTVOL_CU { get; set; }
        public double MVTVOV_CU { get; set; }
        /// <summary>
        /// NBKILO_XX is a double here and in mvtcom but an int in mvtope, so copying it into mvtope
        /// needs a cast, and 1250.6 lands there as 1250.
        /// </summary>
        public double NBKILO_XX { get; set; }
        public int NIVEAU_CU { get; set; }
        public string OBDEG1_CU { get; set; }
        public string OBDEG2_CU { get; set; }
        public string OBSERV_CU { get; set; }
        public string PROREF_CU { get; set; }
        public string SCHAUD_CU { get; set; }
        public string STATUT_CU { get; set; }
        public string TAMPON_CU { get; set; }
        public string TRFAPI_CU { get; set; }
        public string TYPCUV_CU { get; set; }
        public string TYPFRO_CU { get; set; }
        public string TYPUTI_CU { get; set; }
        /// <summary>
        /// VANUM1_CU and VANUM2_CU are doubles, while VATXT1_CU to VATXT3_CU below are strings.
        /// </summary>
        public double VANUM1_CU { get; set; }
        public double VANUM2_CU { get; set; }
        public string VATXT1_CU { get; set; }
        public string VATXT2_CU { get; set; }
        public string VATXT3_CU { get; set; }
        public double VOLREF_CU { get; set; }
        /// <summary>
        /// VOLUME_CU is a double, while cuvabaq holds VOLUME_CQ as an int, so copying from here to
        /// there with a cast truncates, e.g. 1234.75 becomes 1234.
        /// </summary>
        public double VOLUME_CU { get; set; }
    }
}
