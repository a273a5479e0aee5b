/*
 * Holds one pmvtdet record as a settable property bag with no behaviour. Its IDTMVT_ME string
 * shares its name with pmvtent, and its CODLOT_LS string shares its name with plotstk.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pmvtdet
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_MD { get; set; }
        public string CODART_AR { get; set; }
        public string CODCEN_CN { get; set; }
        public string CODCLI_MD { get; set; }
        public string CODCMV_CM { get; set; }
        public string CODEMP_EM { get; set; }
        public string CODLOT_LS { get; set; }
        public string CODTIE_TI { get; set; }
        /// <summary>
        /// Unsigned, so it cannot be negative.
        /// </summary>
        public uint EXTNLI_MD { get; set; }
        public string IDTDET_MD { get; set; }
        public string IDTMVT_ME { get; set; }
        public string NOMCLI_MD { get; set; }
        /// <summary>
        /// A uint here, while plquais uses a ushort for its NUMLIG property, so a value above 65535
        /// fits here but not there.
        /// </summary>
        public uint NUMLIG_MD { get; set; }
        /// <summary>
        /// A double, whereas the amount on pmcsdet is a decimal, so this quantity is subject to
        /// binary rounding.
        /// </summary>
        public double QUANTI_MD { get; set; }
    }
}
