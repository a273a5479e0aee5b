/*
 * Holds one record of a uint NUMENR_XX and four strings, sharing CODINV_IV and TYPINV_IV with
 * inventd.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class invente
    {
        public uint NUMENR_XX { get; set; }
        public string CODINV_IV { get; set; }
        public string LIBINV_IV { get; set; }
        public string TYPINV_IV { get; set; }
        public string VFIGEE_IV { get; set; }
    }
}
