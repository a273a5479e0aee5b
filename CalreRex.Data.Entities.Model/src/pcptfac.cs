/*
 * Maps one pcptfac row; VALCPT_CF is a decimal, so its stored value has no binary rounding.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcptfac
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODTYP_TC { get; set; }
        public decimal VALCPT_CF { get; set; }
    }
}
