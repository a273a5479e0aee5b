/*
 * Holds one record of a uint NUMENR_XX and eight strings. Every column besides NUMENR_XX is text,
 * so comparing, say, DATDEB_XX with DATFIN_XX is a string comparison, not a DateTime one.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class docpdf
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODTIE_TI { get; set; }
        public string DATDEB_XX { get; set; }
        public string DATFIN_XX { get; set; }
        public string DOCPDF_XX { get; set; }
        public string GUIDOC_XX { get; set; }
        public string HASHDC_XX { get; set; }
        public string TYPDOC_XX { get; set; }
    }
}
