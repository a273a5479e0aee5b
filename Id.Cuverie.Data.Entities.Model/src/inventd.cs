/*
 * Holds one record whose only numeric column besides NUMENR_XX is the double VOLUME_IV. CODINV_IV
 * and TYPINV_IV also appear in invente.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class inventd
    {
        public uint NUMENR_XX { get; set; }
        public string CFIGEE_IV { get; set; }
        public string CODCUV_CU { get; set; }
        public string CODINV_IV { get; set; }
        public string CODPRO_PR { get; set; }
        public string TYPINV_IV { get; set; }
        public double VOLUME_IV { get; set; }
    }
}
