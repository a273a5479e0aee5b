/*
 * Holds one pmcuecq record as a settable property bag. Its IDTMCE_ME string also appears on
 * pmcucrq.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pmcuecq
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODUTI_UT { get; set; }
        /// <summary>
        /// A non-nullable DateTime holding a date and time, so it cannot be null.
        /// </summary>
        public DateTime DATHEU_ME { get; set; }
        public string IDTMCE_ME { get; set; }
        public string IDTPAL_MP { get; set; }
    }
}
