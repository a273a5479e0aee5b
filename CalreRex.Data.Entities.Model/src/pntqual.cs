/*
 * Holds one pntqual record. It has the same shape as pregcru: ACTIVE_XX, a code, two labels,
 * ORDRES_XX, QCREAT_XX and QMODIF_XX.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pntqual
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string CODNOT_NQ { get; set; }
        public string LIBNOT_NQ { get; set; }
        public string LIBRED_NQ { get; set; }
        /// <summary>
        /// Unsigned, so it cannot be negative.
        /// </summary>
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
    }
}
