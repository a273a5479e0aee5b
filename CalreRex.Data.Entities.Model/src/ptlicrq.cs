/*
 * Row holding only a CODCRQ_CQ string beside its NUMENR_XX.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class ptlicrq
    {
        public uint NUMENR_XX { get; set; }
        public string CODCRQ_CQ { get; set; }
    }
}
