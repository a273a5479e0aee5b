/*
 * Holds one record of a uint NUMENR_XX, eight strings and two doubles. LOTMIX_XE also appears in
 * mixtione and mvtope.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class mixtiond
    {
        public uint NUMENR_XX { get; set; }
        public string CATMIX_PR { get; set; }
        public string CODCUV_CU { get; set; }
        public string CODPRO_PR { get; set; }
        public string CODREV_RV { get; set; }
        public string LMXTRM_XD { get; set; }
        public string LOTMIX_XE { get; set; }
        public string PRDCUV_XD { get; set; }
        public string PRDMOD_XD { get; set; }
        /// <summary>
        /// VOLTRA_XD and VOLUME_XD are separate doubles, both zero on a new instance.
        /// </summary>
        public double VOLTRA_XD { get; set; }
        public double VOLUME_XD { get; set; }
    }
}
