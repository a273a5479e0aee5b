/*
 * Holds one record of a uint NUMENR_XX, twelve strings, one int and ten doubles, where two sets of
 * ten columns share the suffixes _01 to _10.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class fraction
    {
        public uint NUMENR_XX { get; set; }
        public string ACTIVE_XX { get; set; }
        public string CODFRA_FR { get; set; }
        /// <summary>
        /// CODTFR_01 to CODTFR_10 are ten separate string properties, not a collection, so code
        /// that visits them in turn must name each one or use reflection.
        /// </summary>
        public string CODTFR_01 { get; set; }
        public string CODTFR_02 { get; set; }
        public string CODTFR_03 { get; set; }
        public string CODTFR_04 { get; set; }
        public string CODTFR_05 { get; set; }
        public string CODTFR_06 { get; set; }
        public string CODTFR_07 { get; set; }
        public string CODTFR_08 { get; set; }
        public string CODTFR_09 { get; set; }
        public string CODTFR_10 { get; set; }
        public string LIBFRA_FR { get; set; }
        /// <summary>
        /// POIDSM_FR is an int, the only whole-number column besides NUMENR_XX.
        /// </summary>
        public int POIDSM_FR { get; set; }
        /// <summary>
        /// VOLUME_01 to VOLUME_10 share the same ten suffixes as CODTFR_01 to CODTFR_10 above; each
        /// is a double that starts at zero.
        /// </summary>
        public double VOLUME_01 { get; set; }
        public double VOLUME_02 { get; set; }
        public double VOLUME_03 { get; set; }
        public double VOLUME_04 { get; set; }
        public double VOLUME_05 { get; set; }
        public double VOLUME_06 { get; set; }
        public double VOLUME_07 { get; set; }
        public double VOLUME_08 { get; set; }
        public double VOLUME_09 { get; set; }
        public double VOLUME_10 { get; set; }
    }
}
