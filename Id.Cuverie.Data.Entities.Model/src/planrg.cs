/*
 * Flat, mostly string row with two doubles, NKILOS_PV and VOLUME_PV. It shares many column names
 * with plande but carries REG-prefixed columns such as REGTFR_FT where plande has CODTFR_FT.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class planrg
    {
        public uint NUMENR_XX { get; set; }
        public string CODCAT_CX { get; set; }
        public string CODCIT_CI { get; set; }
        public string CODCUV_CU { get; set; }
        public string CODPOS_TI { get; set; }
        public string CODSIT_SE { get; set; }
        public string CODSOC_SO { get; set; }
        public string CODTIE_TI { get; set; }
        public string DATENL_PL { get; set; }
        public string DEPART_PG { get; set; }
        public string ENLEVE_PV { get; set; }
        public string HEUENL_PL { get; set; }
        public double NKILOS_PV { get; set; }
        public string NOENLV_PV { get; set; }
        public string NOTOUR_PV { get; set; }
        public string NUMMVT_MV { get; set; }
        public string NUMREG_PV { get; set; }
        public string PREGRP_MV { get; set; }
        /// <summary>
        /// REGAPP_AP, REGFCR_FC, REGPUR_FC, REGREV_RV and REGTFR_FT are all strings with no
        /// constraint in this class, and null is allowed because nullable checks are off.
        /// </summary>
        public string REGAPP_AP { get; set; }
        public string REGFCR_FC { get; set; }
        public string REGPUR_FC { get; set; }
        public string REGREV_RV { get; set; }
        public string REGTFR_FT { get; set; }
        public string SECTEU_TI { get; set; }
        public string TYPMAR_PL { get; set; }
        public double VOLUME_PV { get; set; }
        public string VOYAGE_PV { get; set; }
    }
}
