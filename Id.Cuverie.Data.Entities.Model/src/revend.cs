/*
 * Row of string columns with three doubles: ECHMAX_RV, ECHMIN_RV and TYPREV_RV.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class revend
    {
        public uint NUMENR_XX { get; set; }
        public string ANNFIN_RV { get; set; }
        public string CODEXT_XX { get; set; }
        public string CODREV_RV { get; set; }
        public string CODRVD_RV { get; set; }
        public string DATFIN_RV { get; set; }
        public string DOCADM_RV { get; set; }
        /// <summary>
        /// ECHMAX_RV and ECHMIN_RV are independent doubles, and nothing in this class ties one to
        /// the other.
        /// </summary>
        public double ECHMAX_RV { get; set; }
        public double ECHMIN_RV { get; set; }
        public string LIBREV_RV { get; set; }
        public string MSGCTL_RV { get; set; }
        /// <summary>
        /// ORDRES_XX is a string here, so ordering by it is textual and "10" sorts before "2".
        /// </summary>
        public string ORDRES_XX { get; set; }
        public string REGREV_RV { get; set; }
        public string REVBIO_RV { get; set; }
        public double TYPREV_RV { get; set; }
    }
}
