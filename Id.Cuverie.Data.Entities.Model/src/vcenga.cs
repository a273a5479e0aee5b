/*
 * Six string code columns and the uint counter; vcengt starts with the same six names and types.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class vcenga
    {
        public uint NUMENR_XX { get; set; }
        public string CODAPP_AP { get; set; }
        public string CODCEP_CE { get; set; }
        public string CODCRU_CR { get; set; }
        public string CODREV_RV { get; set; }
        public string CODTFR_FT { get; set; }
        public string CODTIE_TI { get; set; }
    }
}
