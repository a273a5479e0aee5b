/*
 * Holds one pmcsent record as a settable property bag with no logic. Its IDTMCS_ME string property
 * also appears on pmcsdet.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pmcsent
    {
        public uint NUMENR_XX { get; set; }
        public string CODPCS_PC { get; set; }
        public string CODSOC_SO { get; set; }
        public string CODMOD_MC { get; set; }
        public string CODTYP_TM { get; set; }
        /// <summary>
        /// A DateOnly holds a calendar date with no time of day and cannot be null.
        /// </summary>
        public DateOnly DATMCS_ME { get; set; }
        public string IDTMCS_ME { get; set; }
        public string SIGBIL_ME { get; set; }
        public string SIGCAT_ME { get; set; }
        /// <summary>
        /// A plain bool with no third state.
        /// </summary>
        public bool VALIDE_ME { get; set; }
    }
}
