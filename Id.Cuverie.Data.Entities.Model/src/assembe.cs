/*
 * Declares a partial class that shares CODCUV_CU, CODPRO_AA, PROJET_AA and TYPASS_AA with assembd;
 * its single volume, VOLUME_AA, is a double starting at 0.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class assembe
    {
        public uint NUMENR_XX { get; set; }
        public string CODCUV_CU { get; set; }
        public string CODPRO_AA { get; set; }
        public string CODREV_RV { get; set; }
        public string LIBELL_AA { get; set; }
        public string PROJET_AA { get; set; }
        public string TYPASS_AA { get; set; }
        public double VOLUME_AA { get; set; }
    }
}
