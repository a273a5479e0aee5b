/*
 * Holds one ppmarac record. NOMARC_MA and CODCEN_CN also appear on ppmarcs.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class ppmarac
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODCEN_CN { get; set; }
        public string NOMARC_MA { get; set; }
    }
}
