/*
 * Holds one pmobmsg record as a settable property bag with no behaviour.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pmobmsg
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string CODUTI_UT { get; set; }
        /// <summary>
        /// Both timestamps are non-nullable DateTime; this type does not require FINVAL_MM to be
        /// later than DATHEU_MM.
        /// </summary>
        public DateTime DATHEU_MM { get; set; }
        public DateTime FINVAL_MM { get; set; }
        public string IDTMSG_MM { get; set; }
        public string MESSAG_MM { get; set; }
        public string NIVEAU_MM { get; set; }
        public string TYPMSG_MM { get; set; }
    }
}
