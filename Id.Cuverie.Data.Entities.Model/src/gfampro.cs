/*
 * Holds one record of a uint NUMENR_XX and eight strings. CODGFP_GP and GESCOM_PR share names and
 * types with fampro.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class gfampro
    {
        public uint NUMENR_XX { get; set; }
        public string ACTIVE_XX { get; set; }
        public string CODGFP_GP { get; set; }
        public string GESCOM_PR { get; set; }
        public string LIBGFP_GP { get; set; }
        public string ORDRES_XX { get; set; }
        public string TYPPRO_GP { get; set; }
        public string VCPASS_GP { get; set; }
        public string VCPDEG_GP { get; set; }
    }
}
