/*
 * Holds one record of a uint NUMENR_XX and five strings. CODLIE_LI and CODSIT_SE share names and
 * types with cuve.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class lieu
    {
        public uint NUMENR_XX { get; set; }
        public string ACTIVE_XX { get; set; }
        public string CODLIE_LI { get; set; }
        public string CODSIT_SE { get; set; }
        public string LIBLIE_LI { get; set; }
        public string ORDRES_LI { get; set; }
    }
}
