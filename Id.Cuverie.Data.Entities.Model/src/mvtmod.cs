/*
 * Holds one record of a uint NUMENR_XX and eight strings. NUMMVT_MV shares its name and type with
 * mvtent, and CODUTI_UT with mvtlot and invstkpo.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class mvtmod
    {
        public uint NUMENR_XX { get; set; }
        public string CODUTI_UT { get; set; }
        public string DATMAJ_MM { get; set; }
        public string HEUMAJ_MM { get; set; }
        public string MACHIN_MM { get; set; }
        public string NOMFEN_MM { get; set; }
        public string NUMMVT_MV { get; set; }
        public string RESEAU_MM { get; set; }
        public string TYPMAJ_MM { get; set; }
    }
}
