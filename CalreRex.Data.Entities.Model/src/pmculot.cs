/*
 * Holds one pmculot record as four settable properties with no logic. IDTLOT_ML also appears on
 * pmculpa and pmcuact.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pmculot
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODCEN_CN { get; set; }
        public string IDTLOT_ML { get; set; }
    }
}
