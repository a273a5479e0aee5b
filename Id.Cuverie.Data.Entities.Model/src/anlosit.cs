/*
 * Declares a partial class holding the strings CODSIT_SE and NUMLOT_AL alongside a uint NUMENR_XX.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class anlosit
    {
        public uint NUMENR_XX { get; set; }
        public string CODSIT_SE { get; set; }
        public string NUMLOT_AL { get; set; }
    }
}
