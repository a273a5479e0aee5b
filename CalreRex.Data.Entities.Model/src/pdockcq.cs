/*
 * Holds data only and, unlike its neighbors here, has no NUMENR_XX property; NUMERQ_LQ is a
 * ushort.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pdockcq
    {
        public string ANNEEV_XX { get; set; }
        public string CODCEN_CN { get; set; }
        public double NBRBOB_QC { get; set; }
        public ushort NUMERQ_LQ { get; set; }
        public string NUMLOT_LO { get; set; }
    }
}
