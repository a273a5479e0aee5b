/*
 * Minimal row: the uint counter and one string CODSTA_ST.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class stade
    {
        public uint NUMENR_XX { get; set; }
        public string CODSTA_ST { get; set; }
    }
}
