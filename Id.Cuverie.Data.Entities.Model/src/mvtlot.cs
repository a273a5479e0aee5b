/*
 * Holds one record of a uint NUMENR_XX, sixteen strings and two doubles.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class mvtlot
    {
        public uint NUMENR_XX { get; set; }
        public string CODLIE_LI { get; set; }
        public string CODPRO_PR { get; set; }
        public string CODSIT_SE { get; set; }
        public string CODTIE_TI { get; set; }
        public string CODUTI_UT { get; set; }
        public string DATMVT_ME { get; set; }
        public string DATSAI_ME { get; set; }
        public string HEUMVT_ME { get; set; }
        public string HEUSAI_ME { get; set; }
        public string NUMLIG_ME { get; set; }
        /// <summary>
        /// NUMLOT_PO, together with CODLIE_LI, CODPRO_PR, CODSIT_SE, CODTIE_TI, CODUTI_UT and
        /// UNITEP_ME, shares its name and type with invstkpo.
        /// </summary>
        public string NUMLOT_PO { get; set; }
        public string NUMMVT_MV { get; set; }
        public string NUMOPE_MO { get; set; }
        public string ORIGIN_ME { get; set; }
        /// <summary>
        /// QTPREV_ME and QTREEL_ME are the only doubles, and a new instance holds both at zero.
        /// </summary>
        public double QTPREV_ME { get; set; }
        public double QTREEL_ME { get; set; }
        public string TYPEES_ME { get; set; }
        public string UNITEP_ME { get; set; }
    }
}
