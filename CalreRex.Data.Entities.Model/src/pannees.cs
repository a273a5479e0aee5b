/*
 * Maps one pannees row to settable properties, pairing a string ANNEEV_XX with a single bool flag.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pannees
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public bool ECOURS_AE { get; set; }
    }
}
