/*
 * Maps one papxrec row, which carries both CODREC_RA and IDTEMT_EA, string columns also named in
 * papxrcd, papxrpt and papxemt, alongside ACTIVE_XX and an unsigned ORDRES_XX.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class papxrec
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string CODREC_RA { get; set; }
        public string IDTEMT_EA { get; set; }
        public string LIBREC_RA { get; set; }
        public string LIBRED_RA { get; set; }
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
    }
}
