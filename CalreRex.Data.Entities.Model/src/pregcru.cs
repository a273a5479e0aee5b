/*
 * Holds one pregcru record. It has the same shape as pntqual: ACTIVE_XX, a code, two labels,
 * ORDRES_XX, QCREAT_XX and QMODIF_XX.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pregcru
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string CODRGC_RC { get; set; }
        public string LIBRED_RC { get; set; }
        public string LIBRGC_RC { get; set; }
        /// <summary>
        /// Unsigned, so it cannot be negative.
        /// </summary>
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
    }
}
