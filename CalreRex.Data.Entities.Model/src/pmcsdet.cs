/*
 * Holds one pmcsdet record as a plain property bag with no behaviour.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pmcsdet
    {
        public uint NUMENR_XX { get; set; }
        public string CODTIE_TI { get; set; }
        public string IDTMCD_MD { get; set; }
        /// <summary>
        /// A decimal, so base-ten amounts such as 0.10 are held exactly, unlike the doubles used
        /// for quantities in sibling classes.
        /// </summary>
        public decimal MOUMVT_MV { get; set; }
        public string IDTMCS_ME { get; set; }
    }
}
