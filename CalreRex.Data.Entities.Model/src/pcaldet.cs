/*
 * Maps one pcaldet row, the widest of the pcal classes, to settable properties of strings, doubles
 * and three bools. Its many double columns, such as MONTHT_CD and MNTTVA_CD, are binary floating
 * point, unlike the decimal columns in pcmvcso and pcptfac, so a value such as 0.1 is stored
 * inexactly.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcaldet
    {
        public uint NUMENR_XX { get; set; }
        public string ANNAPP_XX { get; set; }
        public string ANNCTT_XX { get; set; }
        public string ANNPRX_CD { get; set; }
        public bool ASJTIE_CD { get; set; }
        public string CODAPP_AP { get; set; }
        public string CODART_AR { get; set; }
        public string CODCAR_RC { get; set; }
        public string CODCEN_CN { get; set; }
        public string CODCEP_CE { get; set; }
        public string CODCOM_CO { get; set; }
        public string CODDEN_DM { get; set; }
        public string CODECH_EC { get; set; }
        public string CODGLA_GA { get; set; }
        public string CODLOT_LS { get; set; }
        public string CODRUB_RU { get; set; }
        public string CODTIE_TI { get; set; }
        public string CODTVA_TV { get; set; }
        public string CODUNI_UF { get; set; }
        public string DESTIN_XX { get; set; }
        public string DOCVAL_CD { get; set; }
        public string IDTACP_CD { get; set; }
        /// <summary>
        /// IDTCAL_CE is a string column whose name and type recur in pcaldoc, pcalech, pcalent and
        /// pcalrib.
        /// </summary>
        public string IDTCAL_CE { get; set; }
        public string IDTCDE_CD { get; set; }
        public string INDCTT_TT { get; set; }
        public string LIBEL1_CD { get; set; }
        public double MNTTVA_CD { get; set; }
        public double MONTHT_CD { get; set; }
        public string NUMCTT_TT { get; set; }
        /// <summary>
        /// NUMLIG_CD is a double, not an integer, so it can hold fractional values and equality
        /// tests on it follow floating-point rules.
        /// </summary>
        public double NUMLIG_CD { get; set; }
        public double PRIXHT_CD { get; set; }
        public double PUHTRT_CD { get; set; }
        public double QTEFAC_CD { get; set; }
        public bool REPACO_CD { get; set; }
        public bool SUTTIE_CD { get; set; }
        public string TRCCAL_CD { get; set; }
        public double TVARET_CD { get; set; }
        public double TVTAUX_TV { get; set; }
    }
}
