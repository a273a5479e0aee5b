/*
 * Wide row of twenty string columns and nine double columns beside the uint counter, with no logic
 * or validation; every value defaults to null or 0 until set.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class planap
    {
        public uint NUMENR_XX { get; set; }
        public string CODCEP_CE { get; set; }
        public string CODCRU_CR { get; set; }
        public string CODCUV_CU { get; set; }
        public string CODREV_RV { get; set; }
        public string CODSIT_SE { get; set; }
        public string CODSOC_SO { get; set; }
        public string CODTIE_TI { get; set; }
        public string CODUTI_UT { get; set; }
        public string CONSER_PL { get; set; }
        public string DATENL_PL { get; set; }
        public string DATMAJ_XX { get; set; }
        public string DATPES_PL { get; set; }
        public string DATSAI_PL { get; set; }
        public string HEUENL_PL { get; set; }
        public string HEUMAJ_XX { get; set; }
        public string HEUPES_PL { get; set; }
        public string HEUSAI_PL { get; set; }
        public double KILTOT_PL { get; set; }
        /// <summary>
        /// NBMARC_PL is a double, although NOMARC_PL and TYPMAR_PL beside it are strings, so it can
        /// hold fractional values.
        /// </summary>
        public double NBMARC_PL { get; set; }
        public string NOMARC_PL { get; set; }
        public string OBSERV_PL { get; set; }
        /// <summary>
        /// SITUA1_PL to SITUA3_PL are three fixed numbered doubles; there is no array, so each one
        /// is read and written by name.
        /// </summary>
        public double SITUA1_PL { get; set; }
        public double SITUA2_PL { get; set; }
        public double SITUA3_PL { get; set; }
        public string TYPMAR_PL { get; set; }
        public double VOLAFF_PL { get; set; }
        public double VOLDEM_PL { get; set; }
        public double VOLENL_PL { get; set; }
        public double VOLTOT_PL { get; set; }
    }
}
