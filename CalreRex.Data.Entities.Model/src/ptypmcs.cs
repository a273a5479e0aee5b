/*
 * Row holding only a CODTYP_TM string beside its NUMENR_XX.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class ptypmcs
    {
        public uint NUMENR_XX { get; set; }
        public string CODTYP_TM { get; set; }
    }
}
