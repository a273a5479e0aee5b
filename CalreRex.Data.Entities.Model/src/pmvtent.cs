/*
 * Holds one pmvtent record as a settable property bag. IDTMVT_ME shares its name with pmvtdet, and
 * CODMOD_MS shares its name with pmodstk.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pmvtent
    {
        public uint NUMENR_XX { get; set; }
        public string CODCEN_CN { get; set; }
        public string CODMOD_MS { get; set; }
        public string CODSOC_SO { get; set; }
        public string CODTYP_CS { get; set; }
        /// <summary>
        /// A DateOnly with no time part, which cannot be null.
        /// </summary>
        public DateOnly DATMVT_ME { get; set; }
        public string EXTIDT_ME { get; set; }
        public string IDTMVT_ME { get; set; }
        public string LIBMVT_ME { get; set; }
        public string NUMERO_ME { get; set; }
        /// <summary>
        /// QCREAT_XX and QMODIF_XX are plain strings here, as on many sibling classes, so the type
        /// enforces no format.
        /// </summary>
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public string TYPSTK_ME { get; set; }
    }
}
