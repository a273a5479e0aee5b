/*
 * Holds data only, with no logic. It repeats DATCSE_SE, DATMVT_SE, LIBCSE_SE, CODMOD_MS and
 * CODTIE_TI from pcstent and adds the strings IDTCSA_HA and IDTCSD_HD.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class phiscsd
    {
        public uint NUMENR_XX { get; set; }
        public string CODMOD_MS { get; set; }
        public string CODTIE_TI { get; set; }
        public string CODTYP_TM { get; set; }
        public DateOnly DATCSE_SE { get; set; }
        public DateOnly DATMVT_SE { get; set; }
        public string IDTCSA_HA { get; set; }
        public string IDTCSD_HD { get; set; }
        public string LIBCSE_SE { get; set; }
    }
}
