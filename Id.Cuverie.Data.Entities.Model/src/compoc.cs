/*
 * Declares a partial class of twenty-one properties: NUMENR_XX as uint, POURCE_CV and PRCECH_CC as
 * doubles, and the rest as strings. ANNEEV_PL is held as a string, so comparing years needs
 * parsing. With nullable analysis off, unset strings are null and the two doubles are 0.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class compoc
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_PL { get; set; }
        public string CODCEP_CE { get; set; }
        public string CODCRU_CR { get; set; }
        public string CODFCR_FC { get; set; }
        public string CODGFC_GF { get; set; }
        public string CODORI_OG { get; set; }
        public string CODPRO_PR { get; set; }
        public string CODREG_RE { get; set; }
        public string CODREV_RV { get; set; }
        public string CODTFR_FT { get; set; }
        public string CODTIE_TI { get; set; }
        public string COULEU_CE { get; set; }
        public string NOMARC_MC { get; set; }
        public string NUMLOT_MC { get; set; }
        public string PARCEL_MC { get; set; }
        public double POURCE_CV { get; set; }
        public double PRCECH_CC { get; set; }
        public string REFTMP_CV { get; set; }
        public string TYPMAR_PL { get; set; }
        public string TYPTIE_TI { get; set; }
    }
}
