/*
 * Uses the same value-column layout as paramcat, with the _PU suffix, plus an int INDICE_PU and
 * three string code columns; it has no logic of its own.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class parutilis
    {
        public uint NUMENR_XX { get; set; }
        public string CODMTC_PU { get; set; }
        public string CODSEC_PU { get; set; }
        public string CODUTI_UT { get; set; }
        public int INDICE_PU { get; set; }
        public string VADATE_PU { get; set; }
        public string VAHEUR_PU { get; set; }
        public double VAMONE_PU { get; set; }
        public string VATEXT_PU { get; set; }
    }
}
