/*
 * Holds one prspmbc record. CODRSP_RP shares its name with prespon, and CODETA_EE shares its name
 * with pmodreg.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class prspmbc
    {
        public uint NUMENR_XX { get; set; }
        public string CODETA_EE { get; set; }
        public string CODRSP_RP { get; set; }
    }
}
