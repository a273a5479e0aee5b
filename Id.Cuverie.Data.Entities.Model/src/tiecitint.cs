/*
 * Minimal row holding two strings, CODCIT_CI and CODTIE_TI, beside the counter.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class tiecitint
    {
        public uint NUMENR_XX { get; set; }
        public string CODCIT_CI { get; set; }
        public string CODTIE_TI { get; set; }
    }
}
