/*
 * Holds data only, with no logic. PSUR01_SU to PSUR05_SU are strings, while PSUEXB_SU, PSUEXD_SU
 * and QTEEXB_SU are doubles, so the PSUR fields get no numeric typing.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pdrvdgs
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODAPP_AP { get; set; }
        public string CODFAM_FD { get; set; }
        public string PTGMEX_MX { get; set; }
        public string LIVREU_XX { get; set; }
        public string DRTIER_SU { get; set; }
        public string CODCOM_CO { get; set; }
        public string CODCEP_CE { get; set; }
        public string CODDEN_DM { get; set; }
        public string CODSYS_XX { get; set; }
        public string RECFPR_SU { get; set; }
        public string RECDEN_SU { get; set; }
        public string CNTPES_XX { get; set; }
        public string CODRGL_RL { get; set; }
        public string IDENTP_SU { get; set; }
        public string IDENTR_SU { get; set; }
        /// <summary>
        /// These are five numbered properties, not a list, so code that reads them must handle each
        /// of the five separately, and any of them may be null.
        /// </summary>
        public string PSUR01_SU { get; set; }
        public string PSUR02_SU { get; set; }
        public string PSUR03_SU { get; set; }
        public string PSUR04_SU { get; set; }
        public string PSUR05_SU { get; set; }
        public string TIEEXB_SU { get; set; }
        public double PSUEXB_SU { get; set; }
        public double PSUEXD_SU { get; set; }
        public double QTEEXB_SU { get; set; }
        public string CODNOT_DG { get; set; }
        /// <summary>
        /// This is the only property here whose name has no suffix of the code style; it is a
        /// double that defaults to zero.
        /// </summary>
        public double RH_MOY { get; set; }
        public string SRHQTS_XX { get; set; }
    }
}
