/*
 * Holds one record of a uint NUMENR_XX and three strings; DEVICE_XX and CODCIT_CI also appear
 * together in devpos.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class devcit
    {
        public uint NUMENR_XX { get; set; }
        public string CODCIT_CI { get; set; }
        public string CODSIT_SE { get; set; }
        public string DEVICE_XX { get; set; }
    }
}
