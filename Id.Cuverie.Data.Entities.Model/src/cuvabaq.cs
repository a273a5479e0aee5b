/*
 * Holds one record in which HAUTEU_CQ is a string and VOLUME_CQ an int, unlike the int HAUTEU_CU
 * and double VOLUME_CU in cuve.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class cuvabaq
    {
        public uint NUMENR_XX { get; set; }
        public string CODCUV_CU { get; set; }
        public string HAUTEU_CQ { get; set; }
        public int VOLUME_CQ { get; set; }
    }
}
