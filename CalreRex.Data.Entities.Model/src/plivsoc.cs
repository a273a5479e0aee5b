/*
 * Holds data only, pairing the strings CODSOC_SO and CODTIE_TI.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class plivsoc
    {
        public uint NUMENR_XX { get; set; }
        public string CODSOC_SO { get; set; }
        public string CODTIE_TI { get; set; }
    }
}
