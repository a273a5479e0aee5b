/*
 * Has the same shape as pdrecde: one uint and the string MODFVA_DC.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pdrecsu
    {
        public uint NUMENR_XX { get; set; }
        public string MODFVA_DC { get; set; }
    }
}
