/*
 * Holds one pmcucrq record as string properties only, with no behaviour.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pmcucrq
    {
        public uint NUMENR_XX { get; set; }
        public string CODCRQ_CQ { get; set; }
        public string IDTMCE_ME { get; set; }
        public string IDTMCQ_MC { get; set; }
        public string IDTPAL_MP { get; set; }
        /// <summary>
        /// A string, so the type enforces no numeric format or range on this value.
        /// </summary>
        public string VALEUR_MC { get; set; }
    }
}
