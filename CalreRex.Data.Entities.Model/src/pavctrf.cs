/*
 * Maps one pavctrf row of three string columns and the bool P2WAVC_AT, which is false unless set.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pavctrf
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string IDTTRF_AT { get; set; }
        public string IDTVTK_MA { get; set; }
        public bool P2WAVC_AT { get; set; }
    }
}
