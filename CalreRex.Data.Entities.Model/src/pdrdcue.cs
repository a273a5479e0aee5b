/*
 * Holds data only, with no logic; DRTACC_DC is a bool, so it reads as false until it is set.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pdrdcue
    {
        public uint NUMENR_XX { get; set; }
        public string CODDON_DC { get; set; }
        public string CODPRF_DC { get; set; }
        public bool DRTACC_DC { get; set; }
        public string IDTDRD_DC { get; set; }
    }
}
