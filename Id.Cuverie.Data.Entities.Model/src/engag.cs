/*
 * Holds one record of six strings beside NUMENR_XX; engtot repeats these same six names and types
 * and adds eight doubles.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class engag
    {
        public uint NUMENR_XX { get; set; }
        public string CODCEP_CE { get; set; }
        public string CODCRU_CR { get; set; }
        public string CODORI_OG { get; set; }
        public string CODREV_RV { get; set; }
        public string CODTIE_TI { get; set; }
        public string FAMAPP_AP { get; set; }
    }
}
