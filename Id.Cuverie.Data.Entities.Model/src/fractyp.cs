/*
 * Holds one record of a uint NUMENR_XX and seven strings; CODTFR_FT has the same name and type as
 * in famcru and mvtcom.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class fractyp
    {
        public uint NUMENR_XX { get; set; }
        public string ACTIVE_XX { get; set; }
        public string CODTFR_FT { get; set; }
        public string INIFCR_FT { get; set; }
        public string LIBTFR_FT { get; set; }
        public string ORDRES_XX { get; set; }
        public string REGTFR_FT { get; set; }
        public string REVCHG_FT { get; set; }
    }
}
