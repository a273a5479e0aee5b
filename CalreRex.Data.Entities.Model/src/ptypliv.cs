/*
 * Row with a CODTLI_TL code and an unsigned ORDRES_XX ordering number.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class ptypliv
    {
        public uint NUMENR_XX { get; set; }
        public string CODTLI_TL { get; set; }
        public uint ORDRES_XX { get; set; }
    }
}
