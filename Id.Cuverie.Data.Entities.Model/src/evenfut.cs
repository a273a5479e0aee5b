/*
 * Holds one record of a uint NUMENR_XX and eight strings. DATEVE_EF, HEUEVE_EF and TIMEVE_EF are
 * plain strings, so this class neither parses nor checks their format.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class evenfut
    {
        public uint NUMENR_XX { get; set; }
        public string CODCUV_CU { get; set; }
        public string CODEVE_EF { get; set; }
        public string DATEVE_EF { get; set; }
        public string HEUEVE_EF { get; set; }
        public string NUMFUT_LF { get; set; }
        public string NUMMVT_MV { get; set; }
        public string TIMEVE_EF { get; set; }
        public string TYPEVE_EF { get; set; }
    }
}
