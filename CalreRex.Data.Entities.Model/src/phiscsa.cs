/*
 * Holds data only, with no logic; DATHEU_HA is a DateTime that includes a time of day, and
 * COMMNT_HA is a string with no length limit.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class phiscsa
    {
        public uint NUMENR_XX { get; set; }
        public string CODACT_HA { get; set; }
        public string CODUTI_UT { get; set; }
        public string COMMNT_HA { get; set; }
        public DateTime DATHEU_HA { get; set; }
        public string IDTCSA_HA { get; set; }
        public string IDTCSE_HE { get; set; }
    }
}
