/*
 * Holds data only, with no logic; CODETA_EE also appears on petadet, and ORDRES_XX is a uint that
 * defaults to zero.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class petaent
    {
        public uint NUMENR_XX { get; set; }
        public string CODETA_EE { get; set; }
        public string MEMENT_EE { get; set; }
        public string MEMPIE_EE { get; set; }
        public string NATURE_EE { get; set; }
        public uint ORDRES_XX { get; set; }
    }
}
