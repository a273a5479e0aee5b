/*
 * Flat row that carries value columns of different types side by side: VADATE_PC, VAHEUR_PC and
 * VATEXT_PC as strings, and VAMONE_PC as a double.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class paramcat
    {
        public uint NUMENR_XX { get; set; }
        public string LCOMBO_PC { get; set; }
        public string LIBCAT_PC { get; set; }
        public string NUMERO_PC { get; set; }
        public string TYPCAT_PC { get; set; }
        public string VADATE_PC { get; set; }
        public string VAHEUR_PC { get; set; }
        public double VAMONE_PC { get; set; }
        public string VATEXT_PC { get; set; }
    }
}
