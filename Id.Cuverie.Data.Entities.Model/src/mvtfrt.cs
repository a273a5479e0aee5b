/*
 * Holds one record of a uint NUMENR_XX, seven strings and one nullable decimal.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class mvtfrt
    {
        public uint NUMENR_XX { get; set; }
        public string CODFLO_FL { get; set; }
        public string CODFOU_FN { get; set; }
        public string NUMLIG_MR { get; set; }
        public string NUMLIG_MT { get; set; }
        public string NUMMVT_MV { get; set; }
        public string NUMOPE_MO { get; set; }
        public string OBSERV_MR { get; set; }
        /// <summary>
        /// QTEFOU_MR is a nullable decimal, the only one among these types. It can be null where
        /// the doubles elsewhere read zero, so readers must handle HasValue being false.
        /// </summary>
        public decimal? QTEFOU_MR { get; set; }
    }
}
