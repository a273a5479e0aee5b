/*
 * Holds data only, with no logic; DOCPDF_XX and HASHDC_XX are plain strings, and nothing here
 * computes one or compares it against the other.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcttdoc
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODSOC_SO { get; set; }
        public string CODTIE_TI { get; set; }
        public string DOCPDF_XX { get; set; }
        public string HASHDC_XX { get; set; }
        public string INDCTT_TT { get; set; }
        public string NUMCTT_TT { get; set; }
    }
}
