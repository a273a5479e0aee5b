/*
 * Declares a partial class of a uint NUMENR_XX and one string, CODREV_RV.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class compon
    {
        public uint NUMENR_XX { get; set; }
        public string CODREV_RV { get; set; }
    }
}
