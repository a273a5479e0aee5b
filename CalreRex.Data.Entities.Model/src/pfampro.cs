/*
 * Holds data only, with no logic; it shares the ACTIVE_XX, ORDRES_XX, QCREAT_XX and QMODIF_XX
 * fields also found on pequipe and pfairev.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pfampro
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string CODFAM_FD { get; set; }
        public string CODRDT_RD { get; set; }
        public string LIBFAM_FD { get; set; }
        public string LIBRED_FD { get; set; }
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
    }
}
