/*
 * Declares a partial class whose three doubles, POURCE_AB, VOLTRA_AB and VOLUME_AB, start at 0
 * while its six strings start null; NUMLIG_AB is text rather than a numeric type.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class assembd
    {
        public uint NUMENR_XX { get; set; }
        public string CODCUV_CU { get; set; }
        public string CODPRO_AA { get; set; }
        public string CODPRO_PR { get; set; }
        public string NUMLIG_AB { get; set; }
        public double POURCE_AB { get; set; }
        public string PROJET_AA { get; set; }
        public string TYPASS_AA { get; set; }
        public double VOLTRA_AB { get; set; }
        public double VOLUME_AB { get; set; }
    }
}
