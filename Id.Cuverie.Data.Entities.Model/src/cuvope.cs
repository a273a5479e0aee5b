/*
 * Holds one record of a uint NUMENR_XX and four strings. CODCUV_CU has the same name and type as
 * in cuve.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class cuvope
    {
        public uint NUMENR_XX { get; set; }
        public string CODCUV_CU { get; set; }
        public string CODOPE_OP { get; set; }
        public string DATOPE_MO { get; set; }
        public string VALIDE_ML { get; set; }
    }
}
