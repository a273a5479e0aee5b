/*
 * Minimal row: a uint NUMENR_XX counter and one string CODORI_OG.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class origine
    {
        public uint NUMENR_XX { get; set; }
        public string CODORI_OG { get; set; }
    }
}
