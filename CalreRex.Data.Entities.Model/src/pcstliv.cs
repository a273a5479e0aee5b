/*
 * Holds data only, with no logic; every field except the uint NUMENR_XX is a string, and because
 * nullable checks are disabled, any of them may be null.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcstliv
    {
        public uint NUMENR_XX { get; set; }
        public string CODTRS_TS { get; set; }
        public string IDTCSE_SE { get; set; }
        public string NUMDSA_SE { get; set; }
        public string NUMVEH_SE { get; set; }
        public string OBSERV_SE { get; set; }
        public string OBSPRE_SE { get; set; }
        public string TYPADR_SE { get; set; }
    }
}
