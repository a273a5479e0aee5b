/*
 * Flat row of string columns with two doubles, TIELAT_TI and TIELON_TI, and no logic or
 * validation.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class tiers
    {
        public uint NUMENR_XX { get; set; }
        public string ADEMAIL_TI { get; set; }
        public string ADRES1_TI { get; set; }
        public string ADRES2_TI { get; set; }
        public string CODPLI_TI { get; set; }
        public string CODPOS_TI { get; set; }
        public string CODSIT_SE { get; set; }
        public string CODTIE_TI { get; set; }
        public string GRTCOD_TI { get; set; }
        public string NOMTIE_TI { get; set; }
        public string NOTCIT_TI { get; set; }
        public string NVILLE_TI { get; set; }
        public string NVILLI_TI { get; set; }
        public string SECTEU_TI { get; set; }
        public string TCIBLE_TI { get; set; }
        public string TELPOR_TI { get; set; }
        /// <summary>
        /// TIELAT_TI and TIELON_TI default to 0, so an unset pair reads as 0 and 0 rather than as
        /// missing.
        /// </summary>
        public double TIELAT_TI { get; set; }
        public double TIELON_TI { get; set; }
        /// <summary>
        /// TPSCHA_TI, TPSDMA_TI and TPSTRJ_TI are strings; TPSTRJ_TI also appears in mvtpre with
        /// the same type.
        /// </summary>
        public string TPSCHA_TI { get; set; }
        public string TPSDMA_TI { get; set; }
        public string TPSTRJ_TI { get; set; }
    }
}
