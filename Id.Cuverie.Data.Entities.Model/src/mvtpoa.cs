/*
 * Data-only partial class of auto-properties; with nullable annotations off, a new instance has
 * every string null and QTEORI_OA at 0 until set.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class mvtpoa
    {
        public uint NUMENR_XX { get; set; }
        public string DATLIM_OA { get; set; }
        public string LIEORI_OA { get; set; }
        public string MAJSTK_OA { get; set; }
        public string NUMLIG_OA { get; set; }
        public string NUMLOT_OA { get; set; }
        public string NUMMVT_MV { get; set; }
        public string NUMOPE_MO { get; set; }
        public string OBSERV_OA { get; set; }
        public string PROORI_OA { get; set; }
        /// <summary>
        /// QTEORI_OA is the only numeric column besides the counter; it is a double, so sums of it
        /// are subject to floating-point rounding.
        /// </summary>
        public double QTEORI_OA { get; set; }
        public string SITORI_OA { get; set; }
        public string TIEORI_OA { get; set; }
        public string TYPLIG_OA { get; set; }
    }
}
