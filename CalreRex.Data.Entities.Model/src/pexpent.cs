/*
 * Holds data only, with no logic; DATENL_EX and HEUENL_EX are non-nullable DateOnly and TimeOnly
 * values, so unset ones read as their MinValue, not null.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pexpent
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODCEN_CN { get; set; }
        public string CODCIT_EX { get; set; }
        public DateOnly DATENL_EX { get; set; }
        public TimeOnly HEUENL_EX { get; set; }
        public string IDTCUV_EX { get; set; }
        public string NUMENL_EX { get; set; }
        public bool RESERV_EX { get; set; }
        public string TYPENL_EX { get; set; }
    }
}
