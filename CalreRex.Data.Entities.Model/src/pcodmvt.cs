/*
 * Maps one pcodmvt row: NUMENR_XX and three string columns, each of which may be null without
 * warnings.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcodmvt
    {
        public uint NUMENR_XX { get; set; }
        public string CODCMV_CM { get; set; }
        public string TYPEES_CM { get; set; }
        public string TYPPRE_CM { get; set; }
    }
}
