/*
 * Flat row of four strings, CODPAR_VS, CODTRA_VS, CODUTI_UT and TYPPAR_VS, beside the counter.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class vselect
    {
        public uint NUMENR_XX { get; set; }
        public string CODPAR_VS { get; set; }
        public string CODTRA_VS { get; set; }
        public string CODUTI_UT { get; set; }
        public string TYPPAR_VS { get; set; }
    }
}
