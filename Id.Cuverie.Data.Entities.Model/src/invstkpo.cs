/*
 * Holds one record of a uint NUMENR_XX, sixteen strings and two doubles. Seven of the strings
 * share names and types with mvtlot.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class invstkpo
    {
        public uint NUMENR_XX { get; set; }
        public string CODLIE_LI { get; set; }
        public string CODPRO_PR { get; set; }
        public string CODSIT_SE { get; set; }
        public string CODTIE_TI { get; set; }
        public string CODUTI_UT { get; set; }
        public string CONTRO_IV { get; set; }
        public string DATINV_IV { get; set; }
        public string DATSAI_IV { get; set; }
        public string HEUINV_IV { get; set; }
        public string HEUSAI_IV { get; set; }
        /// <summary>
        /// NUMINV_PE has the same name and type as in invstkpe.
        /// </summary>
        public string NUMINV_PE { get; set; }
        public string NUMLIG_IV { get; set; }
        public string NUMLOT_PO { get; set; }
        public string NUMMVT_MV { get; set; }
        /// <summary>
        /// QTINVE_IV and QTPHYS_IV are the only doubles and read 0 until set; UNITEP_ME is a
        /// separate string.
        /// </summary>
        public double QTINVE_IV { get; set; }
        public double QTPHYS_IV { get; set; }
        public string UNITEP_ME { get; set; }
        public string VALIDE_IV { get; set; }
    }
}
