/*
 * Maps one pbplotd row: four string columns and the double QTEPRE_XX, which is 0 on a new
 * instance.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pbplotd
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODCEN_CN { get; set; }
        public string DESTIN_XX { get; set; }
        public string NUMLOT_LO { get; set; }
        public double QTEPRE_XX { get; set; }
    }
}
