/*
 * Holds one record of a uint NUMENR_XX, fourteen strings and two doubles. NUMMVT_MV and NUMOPE_MO
 * share names and types with mvtope.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class mvtcom
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEP_MC { get; set; }
        public string CODAPP_AP { get; set; }
        public string CODCEP_CE { get; set; }
        public string CODCRU_CR { get; set; }
        public string CODORI_OG { get; set; }
        public string CODSOC_SO { get; set; }
        public string CODTFR_FT { get; set; }
        public string CODTIE_TI { get; set; }
        /// <summary>
        /// NBKILO_XX is a double here, as in cuve, but an int in mvtope, so copying 980.6 into
        /// mvtope with a cast gives 980.
        /// </summary>
        public double NBKILO_XX { get; set; }
        public string NOMARC_MC { get; set; }
        public string NUMGRP_MP { get; set; }
        public string NUMLOT_MC { get; set; }
        public string NUMMVT_MV { get; set; }
        public string NUMOPE_MO { get; set; }
        public string PARCEL_MC { get; set; }
        public string TYPMAR_PL { get; set; }
        /// <summary>
        /// VOLUME_MC is the second double and reads 0 until set.
        /// </summary>
        public double VOLUME_MC { get; set; }
    }
}
