/*
 * Plain data class of settable properties with no logic beyond a nested Property class holding one
 * column name. Most members are strings. The value-typed ones are NUMENR_XX and ORDRES_XX (uint),
 * PROSPE_TI, APHOTO_XX and TACTIF_TI (bool), CRTLAT_XX and CRTLON_XX (long), three DateOnly?
 * values and the DateTime TRCMOD_TI. With nullable annotations disabled, string properties may
 * hold null without warnings. The non-nullable value types start at 0, false or DateTime.MinValue
 * on a new instance.
 */
#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class gtiersp
    {
        public uint NUMENR_XX { get; set; }
        public string CODTIE_TI { get; set; }
        public string CIVILE_XX { get; set; }
        public string NOMTIE_TI { get; set; }
        public string NOMABR_TI { get; set; }
        public string PRENOM_XX { get; set; }
        public string NOMJFL_TI { get; set; }
        public bool PROSPE_TI { get; set; }
        public bool APHOTO_XX { get; set; }
        public string NPHOTO_XX { get; set; }
        public string CATEGO_TI { get; set; }
        public string SECTAF_TI { get; set; }
        public string ADRES1_XX { get; set; }
        public string ADRES2_XX { get; set; }
        public string ADRES3_XX { get; set; }
        public string CODPOS_XX { get; set; }
        public string NVILLE_XX { get; set; }
        public string CODPAY_PY { get; set; }
        public string NINSEE_XX { get; set; }
        public string TELPOR_XX { get; set; }
        public string TELEP1_XX { get; set; }
        public string TELEP2_XX { get; set; }
        public string TELECO_XX { get; set; }
        public string EMAIL1_XX { get; set; }
        public string NSIRET_XX { get; set; }
        public string NSIREN_XX { get; set; }
        public string CODAPE_XX { get; set; }
        public string NUMTVA_XX { get; set; }
        public string ACCISE_XX { get; set; }
        public string NCARTE_XX { get; set; }
        public string EAN13G_XX { get; set; }
        public string CODREC_TI { get; set; }
        public string NUMEVV_XX { get; set; }
        /// <summary>
        /// Only these three dates are nullable value types, so an absent date is null rather than
        /// DateOnly.MinValue.
        /// </summary>
        public DateOnly? DATNAI_TI { get; set; }
        public DateOnly? DATENT_TI { get; set; }
        public DateOnly? DATSOR_TI { get; set; }
        public string INFO01_TI { get; set; }
        public string INFO02_TI { get; set; }
        public string INFO03_TI { get; set; }
        public string INFO04_TI { get; set; }
        public string INFO05_TI { get; set; }
        public string INFO06_TI { get; set; }
        public string INFO07_TI { get; set; }
        public string INFO08_TI { get; set; }
        public string INFO09_TI { get; set; }
        public string INFO10_TI { get; set; }
        public string CODEXT_TI { get; set; }
        /// <summary>
        /// Stored as 64-bit integers, not as floating-point values.
        /// </summary>
        public long CRTLAT_XX { get; set; }
        public long CRTLON_XX { get; set; }
        public bool TACTIF_TI { get; set; }
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public string QSUPPR_XX { get; set; }
        /// <summary>
        /// Non-nullable, so an unset value is DateTime.MinValue.
        /// </summary>
        public DateTime TRCMOD_TI { get; set; }

        /// <summary>
        /// Column names, for criteria built by name.
        /// </summary>
        public static class Property
        {
            /// <summary>
            /// The text equals the property name CODEXT_TI, and a rename of the property is not
            /// reflected here.
            /// </summary>
            public const string CODEXT_TI = "CODEXT_TI";
        }
    }
}
