/*
 * Carries one plotstk record as a plain mutable property bag with no behaviour. Because nullable
 * annotations are disabled, its string properties may hold null without compiler warnings.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class plotstk
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string ANNEEV_LS { get; set; }
        public string CODLOT_LS { get; set; }
        public string LIBLOT_LS { get; set; }
        public string LIBRED_LS { get; set; }
        public string NATURE_LS { get; set; }
        /// <summary>
        /// Unsigned, so a negative value cannot be stored; converting a negative int needs an
        /// explicit cast, which wraps in an unchecked context.
        /// </summary>
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
    }
}
