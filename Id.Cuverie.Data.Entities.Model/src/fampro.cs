/*
 * Holds one record of a uint NUMENR_XX, two ints and thirteen strings.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class fampro
    {
        public uint NUMENR_XX { get; set; }
        public string ACTIVE_XX { get; set; }
        public string CCHARG_XX { get; set; }
        public string CODFPR_FP { get; set; }
        /// <summary>
        /// CODGFP_GP has the same name and type as a property of gfampro.
        /// </summary>
        public string CODGFP_GP { get; set; }
        public string COULEU_PR { get; set; }
        /// <summary>
        /// COUPLA_XX and CPTPRO_FP are the only ints; a new instance reads 0 for these two and null
        /// for every string.
        /// </summary>
        public int COUPLA_XX { get; set; }
        public int CPTPRO_FP { get; set; }
        public string GESANN_FP { get; set; }
        public string GESCOM_PR { get; set; }
        public string GESCOU_FP { get; set; }
        public string GESREV_FP { get; set; }
        public string LIBFPR_FP { get; set; }
        public string ORDRES_XX { get; set; }
        public string REGASS_FP { get; set; }
        public string TYPPRO_PR { get; set; }
    }
}
