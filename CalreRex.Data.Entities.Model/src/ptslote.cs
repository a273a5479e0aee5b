#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class ptslote
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string DSTCEN_TE { get; set; }
        public string DSTLOT_TE { get; set; }
        public string IDTTRS_TE { get; set; }
        public string NUMTRS_TE { get; set; }
        /// <summary>
        /// ORICEN_TE and ORILOT_TE pair by suffix with DSTCEN_TE and DSTLOT_TE.
        /// </summary>
        public string ORICEN_TE { get; set; }
        public string ORILOT_TE { get; set; }
        public string QCREAT_XX { get; set; }
    }
}
