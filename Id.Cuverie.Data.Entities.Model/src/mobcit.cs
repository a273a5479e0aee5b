/*
 * Holds one record of a uint NUMENR_XX, seven strings, one DateTime, two doubles and one int.
 */
using System;
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class mobcit
    {
        public uint NUMENR_XX { get; set; }
        public string CODCHA_CF { get; set; }
        public string CODCIT_CI { get; set; }
        public string CODEVE_EV { get; set; }
        public string CODTIE_TI { get; set; }
        public string DATEVE_MC { get; set; }
        /// <summary>
        /// DHRNOT_MC is a DateTime, while DATEVE_MC and HEUEVE_MC are strings, so the two kinds
        /// cannot be compared without parsing. An unset DHRNOT_MC reads DateTime.MinValue.
        /// </summary>
        public DateTime DHRNOT_MC { get; set; }
        public string HEUEVE_MC { get; set; }
        public string NUMMVT_MV { get; set; }
        public double POSITX_MC { get; set; }
        public double POSITY_MC { get; set; }
        /// <summary>
        /// TPSRET_MC is an int.
        /// </summary>
        public int TPSRET_MC { get; set; }
    }
}
