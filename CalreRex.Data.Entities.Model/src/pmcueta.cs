/*
 * Holds one pmcueta record as a settable property bag. IDENTP_SU and CODTIE_TI also appear on
 * pmcuavc.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pmcueta
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODTIE_TI { get; set; }
        public string IDENTP_SU { get; set; }
        public string IDTETA_ME { get; set; }
        public string IDTVTK_ME { get; set; }
        /// <summary>
        /// A plain bool with only two states and no "unknown" value.
        /// </summary>
        public bool TERMIN_ME { get; set; }
    }
}
