/*
 * Maps one papxrpt row; NUMEMT_RP and NUMREC_RP are signed int, unlike the uint NUMENR_XX, so they
 * accept negative values.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class papxrpt
    {
        public uint NUMENR_XX { get; set; }
        public string CODREC_RA { get; set; }
        public int NUMEMT_RP { get; set; }
        public int NUMREC_RP { get; set; }
        public string TYPDON_RP { get; set; }
    }
}
