/*
 * Holds one uint and two string properties, with no logic.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pechent
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODECH_EC { get; set; }
    }
}
