/*
 * Declares a partial class holding only DATDEC_CH and HEUDEC_CH as strings, besides NUMENR_XX.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class chaptae
    {
        public uint NUMENR_XX { get; set; }
        public string DATDEC_CH { get; set; }
        public string HEUDEC_CH { get; set; }
    }
}
