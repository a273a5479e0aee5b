/*
 * Maps one pcmvcso row; TAUCHG_CH is a decimal, so base-ten fractions are stored exactly.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcmvcso
    {
        public uint NUMENR_XX { get; set; }
        public decimal TAUCHG_CH { get; set; }
        public string IDTMCS_ME { get; set; }
    }
}
