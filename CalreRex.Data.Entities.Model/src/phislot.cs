/*
 * Holds data only, with no logic; LIGTRV_LQ is a ushort capped at 65535, QTEPAL_PL is a double,
 * and the other fields are mostly strings.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class phislot
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CNTDES_HL { get; set; }
        public string CNTPES_XX { get; set; }
        public string CODUTI_UT { get; set; }
        public string IDTPAL_MP { get; set; }
        /// <summary>
        /// A DateTime whose Kind depends on whatever code sets it, since nothing here fixes a time
        /// zone.
        /// </summary>
        public DateTime INSTAN_XX { get; set; }
        public ushort LIGTRV_LQ { get; set; }
        public string LOTDES_HL { get; set; }
        public string NUMLOT_LO { get; set; }
        public double QTEPAL_PL { get; set; }
        public string TYPACT_HL { get; set; }
    }
}
