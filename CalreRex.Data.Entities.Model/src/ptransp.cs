/*
 * Row holding only a CODTRS_TS string beside its NUMENR_XX.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class ptransp
    {
        public uint NUMENR_XX { get; set; }
        public string CODTRS_TS { get; set; }
    }
}
