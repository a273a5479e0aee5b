/*
 * Holds one uint and two strings, with no logic.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pdemtir
    {
        public uint NUMENR_XX { get; set; }
        public string CODLOT_LS { get; set; }
        public string IDTDEM_DE { get; set; }
    }
}
