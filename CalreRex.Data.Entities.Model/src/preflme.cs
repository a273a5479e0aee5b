/*
 * Holds one preflme record with the common ACTIVE_XX, ORDRES_XX, QCREAT_XX and QMODIF_XX members.
 * Its CODREF_RL string matches preflmd.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class preflme
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string CODREF_RL { get; set; }
        /// <summary>
        /// A double, so fractional values are allowed and stored with binary rounding.
        /// </summary>
        public double LGMAXI_RL { get; set; }
        public string LIBRED_RL { get; set; }
        public string LIBREF_RL { get; set; }
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public string SEPARA_RL { get; set; }
    }
}
