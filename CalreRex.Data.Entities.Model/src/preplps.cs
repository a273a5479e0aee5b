/*
 * Holds one preplps record as a settable property bag with no behaviour. ARTDRT and QTEDRT pair
 * with ARTPHY and QTEPHY. The date is nullable. Nullable warnings are off, so strings may be null.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class preplps
    {
        public uint NUMENR_XX { get; set; }
        public string ARTDRT_RL { get; set; }
        public string ARTPHY_RL { get; set; }
        public string CODCEN_CN { get; set; }
        public string CODSOC_SO { get; set; }
        public string CODTIE_TI { get; set; }
        public string CODTYP_CS { get; set; }
        /// <summary>
        /// DateOnly? can be null, so a missing date has a direct representation here.
        /// </summary>
        public DateOnly? DATREP_RL { get; set; }
        public string IDTCAL_CE { get; set; }
        public string IDTGRP_RL { get; set; }
        public string IDTRLE_RL { get; set; }
        /// <summary>
        /// A plain bool with no third state.
        /// </summary>
        public bool NPDEDR_RL { get; set; }
        public string NUMERO_RL { get; set; }
        public string OBSERV_RL { get; set; }
        /// <summary>
        /// Two independent doubles; nothing here ties QTEDRT_RL to QTEPHY_RL.
        /// </summary>
        public double QTEDRT_RL { get; set; }
        public double QTEPHY_RL { get; set; }
        public string REFEXT_RL { get; set; }
    }
}
