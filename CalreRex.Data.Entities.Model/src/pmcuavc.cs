/*
 * Holds one pmcuavc record as a settable property bag. Nullable warnings are off, so strings may
 * be null.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pmcuavc
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        /// <summary>
        /// A double, so fractional values are stored in binary floating point.
        /// </summary>
        public double AVANCE_MA { get; set; }
        public string CODEQU_EQ { get; set; }
        public string CODTIE_TI { get; set; }
        public string CODUTI_UT { get; set; }
        /// <summary>
        /// A non-nullable DateOnly here, while the same name on pmcuact is DateOnly?, so a null
        /// there has no direct representation here.
        /// </summary>
        public DateOnly DATCUE_MA { get; set; }
        public DateTime DATSAI_MA { get; set; }
        public string IDENTP_SU { get; set; }
        public string IDTAVC_MA { get; set; }
        public string IDTVTK_MA { get; set; }
    }
}
