/*
 * Declares a partial class of a uint NUMENR_XX and four strings, including ACTIVE_XX, which is
 * text rather than a bool.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class chauff
    {
        public uint NUMENR_XX { get; set; }
        public string ACTIVE_XX { get; set; }
        public string CODCHA_CF { get; set; }
        public string CODTRA_TR { get; set; }
        public string NOMCHA_CF { get; set; }
    }
}
