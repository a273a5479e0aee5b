/*
 * Holds one record of a uint NUMENR_XX and five strings; with nullable annotations disabled, every
 * string starts null and may stay null without warnings.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class critrm
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_PL { get; set; }
        public string CCRITR_QC { get; set; }
        public string CODTIE_TI { get; set; }
        public string NOMARC_MC { get; set; }
        public string VCRITR_QC { get; set; }
    }
}
