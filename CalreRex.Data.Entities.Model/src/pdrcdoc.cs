/*
 * Holds data only; DOCPDF_XX is a plain string, and nothing here checks its size or format.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pdrcdoc
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODTIE_TI { get; set; }
        public string DOCPDF_XX { get; set; }
    }
}
