/*
 * Holds one ppallot record as a settable property bag with no logic.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class ppallot
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CNTPES_XX { get; set; }
        public string IDTPAL_MP { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so it cannot be null.
        /// </summary>
        public DateTime INSTAN_PL { get; set; }
        public string NUMLOT_LO { get; set; }
        /// <summary>
        /// A double, so fractional quantities are held in binary floating point.
        /// </summary>
        public double QTEPAL_PL { get; set; }
    }
}
