/*
 * Holds data only, with no logic; CODTFR_TF also appears on pfraval and pexplig, and GESREV_TF and
 * ACTIVE_XX are bools that default to false.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pfratyp
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string CODTFR_TF { get; set; }
        public string GENTFR_TF { get; set; }
        public bool GESREV_TF { get; set; }
        public string LIBRED_TF { get; set; }
        public string LIBTFR_TF { get; set; }
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
    }
}
