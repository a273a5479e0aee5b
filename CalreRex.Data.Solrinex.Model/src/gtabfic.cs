/*
 * Plain data class of settable properties with no logic: a uint NUMENR_XX, five strings, the bool
 * ACTIVE_XX, the uint ORDRES_XX, and the strings QCREAT_XX and QMODIF_XX.
 */
#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class gtabfic
    {
        public uint NUMENR_XX { get; set; }
        public string CODTAB_GT { get; set; }
        public string CODDON_GT { get; set; }
        public string LIBDON_GT { get; set; }
        public string LIBRED_GT { get; set; }
        public string CHTXT1_GT { get; set; }
        public bool ACTIVE_XX { get; set; }
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
    }
}
