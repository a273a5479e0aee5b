/*
 * Holds one ppargen record as a settable property bag with no logic.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class ppargen
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODPAR_PG { get; set; }
        public string CODUTI_UT { get; set; }
        /// <summary>
        /// A string, so the type imposes no format on the stored value.
        /// </summary>
        public string VALEUR_PG { get; set; }
    }
}
