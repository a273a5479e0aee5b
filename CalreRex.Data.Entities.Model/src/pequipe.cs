/*
 * Holds data only, with no logic. ACTIVE_XX is false on a new instance until it is set, and
 * ORDRES_XX is an unsigned integer that defaults to zero.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pequipe
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string CODEQU_EQ { get; set; }
        public string CODRSP_RP { get; set; }
        public string CODTIE_TI { get; set; }
        public string LIBEQU_EQ { get; set; }
        public string LIBRED_EQ { get; set; }
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
    }
}
