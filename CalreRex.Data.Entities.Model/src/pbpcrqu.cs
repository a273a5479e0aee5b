/*
 * Maps one pbpcrqu row, holding CODCRQ_CQ, typed as in pcritqu, and the string VALCRQ_BP.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pbpcrqu
    {
        public uint NUMENR_XX { get; set; }
        public string CODCRQ_CQ { get; set; }
        public string VALCRQ_BP { get; set; }
    }
}
