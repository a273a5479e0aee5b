/*
 * Holds data only, with no logic; its two uint properties cannot go negative and default to zero.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcritva
    {
        public uint NUMENR_XX { get; set; }
        public string CODCRQ_CQ { get; set; }
        public string CODVAL_CQ { get; set; }
        public string LIBVAL_CQ { get; set; }
        public uint ORDRES_XX { get; set; }
    }
}
