/*
 * Holds data only, with no logic. CPTSOC_BQ and CPTTIE_BQ are signed ints, MNTNET_ER is a double,
 * and DATECH_ER is a non-nullable DateOnly that reads as DateOnly.MinValue when unset.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pechrem
    {
        public uint NUMENR_XX { get; set; }
        public string CODMRG_MR { get; set; }
        public string CODSOC_SO { get; set; }
        public string CODVNT_VR { get; set; }
        public int CPTSOC_BQ { get; set; }
        public int CPTTIE_BQ { get; set; }
        public DateOnly DATECH_ER { get; set; }
        public bool ECHRGL_ER { get; set; }
        public string IDTDRT_DR { get; set; }
        public string IDTECR_ER { get; set; }
        public string IDTETI_CR { get; set; }
        public string IDTRDE_RD { get; set; }
        public double MNTNET_ER { get; set; }
        /// <summary>
        /// TIEACH_ER, TIEECH_ER, TIEFAC_ER and TIEPRS_ER are four separate strings, and nothing
        /// here requires them to differ or to be set.
        /// </summary>
        public string TIEACH_ER { get; set; }
        public string TIEECH_ER { get; set; }
        public string TIEFAC_ER { get; set; }
        public string TIEPRS_ER { get; set; }
        public string TYPEAV_ER { get; set; }
        public string TYPECH_ER { get; set; }
        public string TYPTIE_ER { get; set; }
    }
}
