/*
 * Holds data only; TOLVOL_FI is a double that defaults to zero, and no range is enforced on it.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pfoimpe
    {
        public uint NUMENR_XX { get; set; }
        public string CODCEN_CN { get; set; }
        public double TOLVOL_FI { get; set; }
        public string TYPSUP_FI { get; set; }
    }
}
