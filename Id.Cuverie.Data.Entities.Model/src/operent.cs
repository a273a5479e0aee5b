/*
 * Wide flat row of auto-properties with no logic. Most columns are strings, with a few int and
 * double columns noted below, and nullable checks are off, so string columns may be null without
 * compiler warnings.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class operent
    {
        public uint NUMENR_XX { get; set; }
        public string ACTIVE_OP { get; set; }
        public string ANACOD_OP { get; set; }
        public string ANACOP_OP { get; set; }
        public string ANAECH_OP { get; set; }
        public string AUTRES_OP { get; set; }
        public string CATMIX_OP { get; set; }
        public string CODANA_AG { get; set; }
        public string CODFOM_EE { get; set; }
        public string CODOPE_OP { get; set; }
        public string EFTRAC_OP { get; set; }
        public string FLGCRC_XX { get; set; }
        public string FLGCRS_XX { get; set; }
        public string FUTCPY_OP { get; set; }
        public string GCAPFE_OP { get; set; }
        public string INIVOL_OP { get; set; }
        public string LIBOPE_OP { get; set; }
        public string LIBRED_OP { get; set; }
        public string MJVMIX_OP { get; set; }
        public string MJVREG_OP { get; set; }
        public string MJVRES_OP { get; set; }
        /// <summary>
        /// NBRDES_OP and NBRORI_OP are ints, so an unset count reads as 0, the same as an explicit
        /// zero.
        /// </summary>
        public int NBRDES_OP { get; set; }
        public int NBRORI_OP { get; set; }
        public string OPENET_OP { get; set; }
        public int ORDRES_XX { get; set; }
        public string PCAUTO_OP { get; set; }
        public string PCSTGT_OP { get; set; }
        /// <summary>
        /// PCTOLE_OP is an int and holds whole numbers only; an explicit cast of 2.5 to it gives 2.
        /// </summary>
        public int PCTOLE_OP { get; set; }
        public string SAICRT_OP { get; set; }
        public int STYPOP_OP { get; set; }
        public string TSUIVI_OP { get; set; }
        public string TYPOFT_OP { get; set; }
        /// <summary>
        /// TYPOPE_OP is a double, unlike STYPOP_OP above, which is an int, so equality tests on it
        /// are exact floating-point comparisons.
        /// </summary>
        public double TYPOPE_OP { get; set; }
        public string VAFPRI_OP { get; set; }
        public double VCPASS_OP { get; set; }
        public double VCPDEG_OP { get; set; }
    }
}
