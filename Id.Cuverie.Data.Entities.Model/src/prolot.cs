/*
 * Flat row of ten string columns beside the uint counter; with nullable checks off, any of them
 * may be null, and nothing here validates them.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class prolot
    {
        public uint NUMENR_XX { get; set; }
        public string CODPRO_PR { get; set; }
        public string CODTIE_TI { get; set; }
        public string CODUTI_UT { get; set; }
        public string DATCRE_PO { get; set; }
        public string DATLIM_PO { get; set; }
        public string DATSAI_PO { get; set; }
        public string HEUSAI_PO { get; set; }
        public string LOTACT_PO { get; set; }
        public string NUMLOT_PO { get; set; }
        public string OBSERV_PO { get; set; }
    }
}
