/*
 * Holds data only; SURFMD_IL is a bool that defaults to false on a new instance.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pindliv
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string LIVREU_XX { get; set; }
        public bool SURFMD_IL { get; set; }
    }
}
