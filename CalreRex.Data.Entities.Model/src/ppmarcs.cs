/*
 * Holds one ppmarcs record as a large mutable property bag with no behaviour. Its dates and hours
 * are held as strings rather than DateOnly or DateTime, so the type checks neither their format
 * nor their order. Counts use long and volumes use double. Nullable warnings are off, so any
 * string may be null.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class ppmarcs
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        /// <summary>
        /// A long, so it allows negative values and magnitudes beyond the uint range used
        /// elsewhere.
        /// </summary>
        public long CAPACI_MA { get; set; }
        public string CODAPP_AP { get; set; }
        public string CODCEN_CN { get; set; }
        public string CODCEP_CE { get; set; }
        public string CODCOM_CO { get; set; }
        public string CODDEN_DM { get; set; }
        public string CODFRA_FR { get; set; }
        public string CODNOT_NQ { get; set; }
        public string CODPRE_PR { get; set; }
        /// <summary>
        /// Five DAT strings, each paired with the HEU string of the same suffix below; as text,
        /// they are neither validated nor ordered by the type.
        /// </summary>
        public string DATDBR_MA { get; set; }
        public string DATDEB_MA { get; set; }
        public string DATDPS_MA { get; set; }
        public string DATFIN_MA { get; set; }
        public string DATFPS_MA { get; set; }
        public double DEGREM_MA { get; set; }
        /// <summary>
        /// Independent bools; they have no third state.
        /// </summary>
        public bool EDIFMA_MA { get; set; }
        public string ETATMA_MA { get; set; }
        /// <summary>
        /// Hour strings matching the DAT suffixes above (DBR, DEB, DPS, FIN, FPS).
        /// </summary>
        public string HEUDBR_MA { get; set; }
        public string HEUDEB_MA { get; set; }
        public string HEUDPS_MA { get; set; }
        public string HEUFIN_MA { get; set; }
        public string HEUFPS_MA { get; set; }
        public string LIBMAR_MA { get; set; }
        public string LOTREF_MA { get; set; }
        public string MAJDEN_MA { get; set; }
        public string MAJDST_MA { get; set; }
        public bool MODCRU_MA { get; set; }
        public string NOMARC_MA { get; set; }
        /// <summary>
        /// Five independent strings matching the PART0n pattern on pmcuact and pmcupal.
        /// </summary>
        public string PART01_MA { get; set; }
        public string PART02_MA { get; set; }
        public string PART03_MA { get; set; }
        public string PART04_MA { get; set; }
        public string PART05_MA { get; set; }
        /// <summary>
        /// Two longs; nothing here keeps QTELIV_LO within QTECAI_LO.
        /// </summary>
        public long QTECAI_LO { get; set; }
        public long QTELIV_LO { get; set; }
        public string REFMAR_MA { get; set; }
        public string TYPLIV_LO { get; set; }
        /// <summary>
        /// Three doubles; fractional volumes are held in binary floating point.
        /// </summary>
        public double VOLBRB_MA { get; set; }
        public double VOLMAR_MA { get; set; }
        public double VOLREB_MA { get; set; }
    }
}
