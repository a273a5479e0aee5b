/*
 * Holds data only; DATHEU_XX is a DateTime, which carries a time of day, and it reads as
 * DateTime.MinValue when unset.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcstexp
    {
        public uint NUMENR_XX { get; set; }
        public string CODFOM_EC { get; set; }
        public string CODUTI_UT { get; set; }
        public DateTime DATHEU_XX { get; set; }
        public string IDTCSE_SE { get; set; }
    }
}
