/*
 * Declares a partial class of a uint NUMENR_XX with the strings CODPRO_PR and CODREV_RV.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class compov
    {
        public uint NUMENR_XX { get; set; }
        public string CODPRO_PR { get; set; }
        public string CODREV_RV { get; set; }
    }
}
