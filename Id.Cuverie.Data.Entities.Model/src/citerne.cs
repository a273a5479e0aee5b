/*
 * Disables nullable analysis for a wide partial class whose properties include three numbered
 * twelve-member series: CPCMIN_01 to CPCMIN_12 and CPCOMP_01 to CPCOMP_12 as doubles, and
 * HTCOMP_01 to HTCOMP_12 as shorts. Each series is held in separate properties, not an array, so a
 * loop over one needs an explicit mapping from index to property, for example index 3 to
 * CPCOMP_03. Numeric properties start at 0 and strings at null.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class citerne
    {
        public uint NUMENR_XX { get; set; }
        public string ACTIVE_CI { get; set; }
        public string BALISE_CI { get; set; }
        /// <summary>
        /// CAPACI_CI is a double but CAPAMA_CI is a short, so assigning the first to the second
        /// needs a cast and can lose the fraction or overflow the range.
        /// </summary>
        public double CAPACI_CI { get; set; }
        public short CAPAMA_CI { get; set; }
        public string CODCAT_CX { get; set; }
        public string CODCHA_CF { get; set; }
        public string CODCIT_CI { get; set; }
        public string CODEXT_CI { get; set; }
        public string CODTRA_TR { get; set; }
        public double CPCMIN_01 { get; set; }
        public double CPCMIN_02 { get; set; }
        public double CPCMIN_03 { get; set; }
        public double CPCMIN_04 { get; set; }
        public double CPCMIN_05 { get; set; }
        public double CPCMIN_06 { get; set; }
        public double CPCMIN_07 { get; set; }
        public double CPCMIN_08 { get; set; }
        public double CPCMIN_09 { get; set; }
        public double CPCMIN_10 { get; set; }
        public double CPCMIN_11 { get; set; }
        public double CPCMIN_12 { get; set; }
        public double CPCOMP_01 { get; set; }
        public double CPCOMP_02 { get; set; }
        public double CPCOMP_03 { get; set; }
        public double CPCOMP_04 { get; set; }
        public double CPCOMP_05 { get; set; }
        public double CPCOMP_06 { get; set; }
        public double CPCOMP_07 { get; set; }
        public double CPCOMP_08 { get; set; }
        public double CPCOMP_09 { get; set; }
        public double CPCOMP_10 { get; set; }
        public double CPCOMP_11 { get; set; }
        public double CPCOMP_12 { get; set; }
        public string EPOMPE_CI { get; set; }
        public string FICTIV_CI { get; set; }
        public string GABPLA_CI { get; set; }
        public string GUIDCI_CI { get; set; }
        /// <summary>
        /// The HTCOMP values are shorts, which limits each to -32768 through 32767, unlike the
        /// double CPCOMP series above.
        /// </summary>
        public short HTCOMP_01 { get; set; }
        public short HTCOMP_02 { get; set; }
        public short HTCOMP_03 { get; set; }
        public short HTCOMP_04 { get; set; }
        public short HTCOMP_05 { get; set; }
        public short HTCOMP_06 { get; set; }
        public short HTCOMP_07 { get; set; }
        public short HTCOMP_08 { get; set; }
        public short HTCOMP_09 { get; set; }
        public short HTCOMP_10 { get; set; }
        public short HTCOMP_11 { get; set; }
        public short HTCOMP_12 { get; set; }
        public string IMMATR_CI { get; set; }
        public string MCIMDP_CI { get; set; }
        /// <summary>
        /// NBCOMP_CI is a double, so using it to pick one of the twelve numbered slots needs a
        /// conversion to an integer first.
        /// </summary>
        public double NBCOMP_CI { get; set; }
        public string NUMCIT_CI { get; set; }
        public string OBSERV_CI { get; set; }
        /// <summary>
        /// PDSVID_CI is an int and reads as 0 when never assigned.
        /// </summary>
        public int PDSVID_CI { get; set; }
        public string TRNAJD_CI { get; set; }
    }
}
