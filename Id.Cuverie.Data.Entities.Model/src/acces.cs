/*
 * Disables nullable analysis, so the five string properties of this partial class carry no
 * warnings and start as null; NUMENR_XX is a uint starting at 0.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class acces
    {
        public uint NUMENR_XX { get; set; }
        public string CODACC_AC { get; set; }
        public string DMODIF_AC { get; set; }
        public string DSUPPR_AC { get; set; }
        public string NUMOPT_PM { get; set; }
        public string TYPACC_AC { get; set; }
    }
}
