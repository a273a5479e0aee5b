/*
 * Holds one record of a uint NUMENR_XX, twenty-one strings, four doubles, three ints and one
 * short. Several names, such as NBKILO_XX, NUMMVT_MV and LOTMIX_XE, recur in other types, and
 * NBKILO_XX has a different numeric type here.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class mvtope
    {
        public uint NUMENR_XX { get; set; }
        public string CLCLIB_MO { get; set; }
        public string CODDIV_MO { get; set; }
        public string CODOPE_OP { get; set; }
        public string CODPRO_AA { get; set; }
        public string CODREV_RV { get; set; }
        public string COEFKV_XX { get; set; }
        public string CPRPAR_PR { get; set; }
        public string DATOPE_MO { get; set; }
        /// <summary>
        /// DIFFER_MO, PIGEAG_MO, VOLREL_MO and VOLUME_MO are doubles, while NBKILO_XX, NBPEXE_MO
        /// and NBPPRE_MO are ints.
        /// </summary>
        public double DIFFER_MO { get; set; }
        public string HEUOPE_MO { get; set; }
        public string JUSTIF_MO { get; set; }
        public string LGPREA_MO { get; set; }
        public string LOTMIX_XE { get; set; }
        /// <summary>
        /// NBKILO_XX is an int here but a double in cuve and mvtcom, so a value copied from those
        /// loses its fraction, e.g. 980.6 becomes 980.
        /// </summary>
        public int NBKILO_XX { get; set; }
        public int NBPEXE_MO { get; set; }
        public int NBPPRE_MO { get; set; }
        /// <summary>
        /// NBRCUV_MO is a short, limited to -32768 through 32767. Assigning an int needs an
        /// explicit cast, which in an unchecked context wraps, so 40000 becomes -25536.
        /// </summary>
        public short NBRCUV_MO { get; set; }
        public string NOQUAI_MV { get; set; }
        public string NUMMVT_MV { get; set; }
        public string NUMOPE_MO { get; set; }
        public string OBSERV_MO { get; set; }
        /// <summary>
        /// OBSERV_MO and OBSERV_XX are two distinct string columns that differ only by suffix.
        /// </summary>
        public string OBSERV_XX { get; set; }
        public double PIGEAG_MO { get; set; }
        public string PLOMBM_MO { get; set; }
        public string PRFSUP_MO { get; set; }
        public string PROJET_AA { get; set; }
        public string TYPASS_AA { get; set; }
        public double VOLREL_MO { get; set; }
        public double VOLUME_MO { get; set; }
    }
}
