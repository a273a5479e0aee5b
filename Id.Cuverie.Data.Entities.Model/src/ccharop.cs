/*
 * Declares a partial class pairing the string CODCCH_CS, as on ccharge, with CODOPE_OP.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class ccharop
    {
        public uint NUMENR_XX { get; set; }
        public string CODCCH_CS { get; set; }
        public string CODOPE_OP { get; set; }
    }
}
