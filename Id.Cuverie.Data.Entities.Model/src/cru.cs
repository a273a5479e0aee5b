/*
 * Holds one record of a uint NUMENR_XX and seven strings; CODFCR_FC here has the same name and
 * type as a property of famcru and crucep.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class cru
    {
        public uint NUMENR_XX { get; set; }
        public string ACTIVE_XX { get; set; }
        public string CODCRU_CR { get; set; }
        public string CODDEP_RE { get; set; }
        public string CODFCR_FC { get; set; }
        public string CODREG_RE { get; set; }
        public string LIBCRU_CR { get; set; }
        public string ORDDEG_XX { get; set; }
    }
}
