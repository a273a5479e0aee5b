/*
 * Maps one papxrcd row, all strings after the uint NUMENR_XX; CODREC_RA uses the same name and
 * type as in papxrec and papxrpt.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class papxrcd
    {
        public uint NUMENR_XX { get; set; }
        public string C01EMT_RC { get; set; }
        public string C01REC_RC { get; set; }
        public string C02EMT_RC { get; set; }
        public string C02REC_RC { get; set; }
        public string CODREC_RA { get; set; }
        public string TYPDON_RC { get; set; }
    }
}
