/*
 * Holds one record of a uint NUMENR_XX and two strings; LOTMIX_XE also appears in mixtiond and
 * mvtope.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class mixtione
    {
        public uint NUMENR_XX { get; set; }
        public string LOTMIX_XE { get; set; }
        public string TERMIN_XE { get; set; }
    }
}
