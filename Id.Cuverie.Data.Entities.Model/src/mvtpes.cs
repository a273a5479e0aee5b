/*
 * Plain row holder: a uint counter and three string columns, with no logic or validation.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class mvtpes
    {
        public uint NUMENR_XX { get; set; }
        public string CODTFR_FT { get; set; }
        public string COULEU_CE { get; set; }
        public string NUMMVT_MV { get; set; }
    }
}
