/*
 * Declares a partial class of a uint NUMENR_XX and four string properties, each null until
 * assigned because nullable analysis is off.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class appell
    {
        public uint NUMENR_XX { get; set; }
        public string CODAPP_AP { get; set; }
        public string FAMAPP_AP { get; set; }
        public string REGAPP_AP { get; set; }
        public string REVCHG_AP { get; set; }
    }
}
