/*
 * Declares a partial class holding a uint NUMENR_XX and two strings that may be null.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class anaform
    {
        public uint NUMENR_XX { get; set; }
        public string CODFOR_FO { get; set; }
        public string NETCOD_FO { get; set; }
    }
}
