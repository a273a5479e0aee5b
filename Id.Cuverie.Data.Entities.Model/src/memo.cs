/*
 * Holds one record of a uint NUMENR_XX and nine strings. MVBLOB_ME is also a string, so whatever
 * it carries is text in this model.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class memo
    {
        public uint NUMENR_XX { get; set; }
        public string COMMEN_ME { get; set; }
        public string DATMEM_ME { get; set; }
        public string DATREA_ME { get; set; }
        public string HEUMEM_ME { get; set; }
        public string HEUREA_ME { get; set; }
        public string MVBLOB_ME { get; set; }
        public string NUMMVT_ME { get; set; }
        public string STATUT_ME { get; set; }
        public string TYPMEM_ME { get; set; }
    }
}
