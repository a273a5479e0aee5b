/*
 * Declares a partial class of a uint NUMENR_XX and one string, CODCCH_CS.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class ccharge
    {
        public uint NUMENR_XX { get; set; }
        public string CODCCH_CS { get; set; }
    }
}
