/*
 * Maps one particl row, the widest class here, to settable properties of strings, four bools, two
 * doubles and two uints. The fifteen numbered strings PART01_AR to PART15_AR are separate
 * properties rather than a collection, so code that walks them must name each one or use
 * reflection.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class particl
    {
        public uint NUMENR_XX { get; set; }
        /// <summary>
        /// The four bool columns default to false, so an instance built in code without setting
        /// ACTIVE_XX starts out false.
        /// </summary>
        public bool ACTIVE_XX { get; set; }
        public string ANNDRT_AR { get; set; }
        public string ANNPHY_AR { get; set; }
        public bool CNTPRS_AR { get; set; }
        public string CODAPP_AP { get; set; }
        public string CODART_AR { get; set; }
        public string CODCAA_CA { get; set; }
        public string CODDEN_DM { get; set; }
        public string CODEMP_EM { get; set; }
        public string CODFAR_FA { get; set; }
        public string CODGTR_GT { get; set; }
        public string CODSTD_SD { get; set; }
        public string CODUNI_UF { get; set; }
        public bool FACTUR_AR { get; set; }
        public bool GSTCSO_AR { get; set; }
        public string LIBART_AR { get; set; }
        public string LIBFAC_AR { get; set; }
        public string LIBRED_AR { get; set; }
        public string LOTDRT_AR { get; set; }
        public string LOTPHY_AR { get; set; }
        /// <summary>
        /// ORDRES_XX is unsigned like NUMENR_XX; a default-constructed instance has 0 in both.
        /// </summary>
        public uint ORDRES_XX { get; set; }
        public string PART01_AR { get; set; }
        public string PART02_AR { get; set; }
        public string PART03_AR { get; set; }
        public string PART04_AR { get; set; }
        public string PART05_AR { get; set; }
        public string PART06_AR { get; set; }
        public string PART07_AR { get; set; }
        public string PART08_AR { get; set; }
        public string PART09_AR { get; set; }
        public string PART10_AR { get; set; }
        public string PART11_AR { get; set; }
        public string PART12_AR { get; set; }
        public string PART13_AR { get; set; }
        public string PART14_AR { get; set; }
        public string PART15_AR { get; set; }
        /// <summary>
        /// PDSBRT_AR and PDSNET_AR are doubles defaulting to 0; comparing them for exact equality
        /// after arithmetic can fail on rounding, so a tolerance is needed.
        /// </summary>
        public double PDSBRT_AR { get; set; }
        public double PDSNET_AR { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public string STDART_AR { get; set; }
    }
}
