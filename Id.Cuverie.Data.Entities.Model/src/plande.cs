/*
 * Flat row that combines many string code columns with a fixed block of twelve VOLCPT_nn doubles
 * and two further doubles, NKILOS_PV and VOLUME_PV; it has no behaviour.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class plande
    {
        public uint NUMENR_XX { get; set; }
        public string CODAPP_AP { get; set; }
        public string CODCAT_CX { get; set; }
        public string CODCEP_CE { get; set; }
        public string CODCIT_CI { get; set; }
        public string CODCRU_CR { get; set; }
        public string CODCUV_CU { get; set; }
        public string CODORI_OG { get; set; }
        public string CODPRO_PR { get; set; }
        public string CODREV_RV { get; set; }
        public string CODSIT_SE { get; set; }
        public string CODSOC_SO { get; set; }
        public string CODTFR_FT { get; set; }
        public string CODTIE_TI { get; set; }
        public string CPRTOP_MV { get; set; }
        public string DATENL_PL { get; set; }
        public string ENLEVE_PV { get; set; }
        public string HEUENL_PL { get; set; }
        public double NKILOS_PV { get; set; }
        public string NOENLV_PV { get; set; }
        public string NOMARC_PL { get; set; }
        public string NOTOUR_PV { get; set; }
        public string NUMGRP_MP { get; set; }
        public string NUMMVT_MV { get; set; }
        public string NUMREG_PV { get; set; }
        public string PREGRP_MV { get; set; }
        public string TYPMAR_PL { get; set; }
        /// <summary>
        /// First of twelve slots, VOLCPT_01 to VOLCPT_12. Each is its own property, so totals over
        /// them must name every slot, and nothing here ties their sum to VOLUME_PV.
        /// </summary>
        public double VOLCPT_01 { get; set; }
        public double VOLCPT_02 { get; set; }
        public double VOLCPT_03 { get; set; }
        public double VOLCPT_04 { get; set; }
        public double VOLCPT_05 { get; set; }
        public double VOLCPT_06 { get; set; }
        public double VOLCPT_07 { get; set; }
        public double VOLCPT_08 { get; set; }
        public double VOLCPT_09 { get; set; }
        public double VOLCPT_10 { get; set; }
        public double VOLCPT_11 { get; set; }
        public double VOLCPT_12 { get; set; }
        /// <summary>
        /// VOLUME_PV and NKILOS_PV, which planrg also has with the same names and types, default to
        /// 0, so an unset value reads the same as a stored zero.
        /// </summary>
        public double VOLUME_PV { get; set; }
        public string VOYAGE_PV { get; set; }
    }
}
