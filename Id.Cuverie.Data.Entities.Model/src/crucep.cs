/*
 * Holds one record of a uint NUMENR_XX, six strings and one double.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class crucep
    {
        public uint NUMENR_XX { get; set; }
        public string CODCEP_CE { get; set; }
        public string CODCRU_CR { get; set; }
        public string CODFCR_FC { get; set; }
        public string CODFPR_FP { get; set; }
        public string CODREV_RV { get; set; }
        public string CRUPUR_CC { get; set; }
        /// <summary>
        /// PRCECH_CC is the only non-string value besides NUMENR_XX, so a new instance reads 0 here
        /// rather than null.
        /// </summary>
        public double PRCECH_CC { get; set; }
    }
}
