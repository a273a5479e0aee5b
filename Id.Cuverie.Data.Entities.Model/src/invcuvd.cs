/*
 * Holds one record of a uint NUMENR_XX, fourteen strings and two doubles. CODCUV_CU, CODLIE_LI and
 * CODPRO_PR share names and types with cuve.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class invcuvd
    {
        public uint NUMENR_XX { get; set; }
        public string CODCUV_CU { get; set; }
        public string CODLIE_LI { get; set; }
        public string CODPRO_PR { get; set; }
        public string DATREE_ID { get; set; }
        /// <summary>
        /// HAUTCM_ID is a string, so it must be parsed before any arithmetic.
        /// </summary>
        public string HAUTCM_ID { get; set; }
        public string HEUREE_ID { get; set; }
        public string NUMINV_IE { get; set; }
        public string NUMLIG_ID { get; set; }
        public string NUMLIG_ML { get; set; }
        public string NUMMVT_MV { get; set; }
        public string NUMOPE_MO { get; set; }
        public string OBSERV_ID { get; set; }
        public string PROREE_ID { get; set; }
        public string VALIDE_ID { get; set; }
        /// <summary>
        /// VOLREE_ID and VOLTHE_ID are the only doubles. This declaration computes nothing from
        /// them, so any difference between them is worked out by callers.
        /// </summary>
        public double VOLREE_ID { get; set; }
        public double VOLTHE_ID { get; set; }
    }
}
