/*
 * Declares a partial class whose QUANTI_CW and VOLCUV_CW are doubles starting at 0; its six
 * strings, including CODPRO_CN beside CODPRO_PR, start null.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class compoe
    {
        public uint NUMENR_XX { get; set; }
        public string CODCUV_CU { get; set; }
        public string CODPRO_CN { get; set; }
        public string CODPRO_PR { get; set; }
        public string CODTIE_CN { get; set; }
        public string NUMLOT_ML { get; set; }
        public double QUANTI_CW { get; set; }
        public string REFTMP_CN { get; set; }
        public double VOLCUV_CW { get; set; }
    }
}
