/*
 * Maps one pbpsdoc row, all strings after NUMENR_XX, sharing the CNTPES_XX and NUMERO_BP column
 * names and types with pbpesee.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pbpsdoc
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CNTPES_XX { get; set; }
        public string DOCUME_XX { get; set; }
        public string HASHDC_XX { get; set; }
        public string NUMERO_BP { get; set; }
    }
}
