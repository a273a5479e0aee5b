/*
 * Holds data only, pairing CODFRA_FR and CODTFR_TF with a VALFRA_FR double.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pfraval
    {
        public uint NUMENR_XX { get; set; }
        public string CODFRA_FR { get; set; }
        public string CODTFR_TF { get; set; }
        public double VALFRA_FR { get; set; }
    }
}
