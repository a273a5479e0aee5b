/*
 * Row repeating SURFCO_SU, SURFEX_SU, SURFTT_SU and NPPESE_SU by name from psurfac, alongside
 * ANNEEV_XX, CODSOC_SO, CODTIE_TI, two COD00x_TS strings, TYPCUM_TS and its own SURFAC_EN double.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class psurfcu
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string COD001_TS { get; set; }
        public string COD002_TS { get; set; }
        public string CODSOC_SO { get; set; }
        public string CODTIE_TI { get; set; }
        public bool NPPESE_SU { get; set; }
        public double SURFAC_EN { get; set; }
        public double SURFCO_SU { get; set; }
        public double SURFEX_SU { get; set; }
        public double SURFTT_SU { get; set; }
        public string TYPCUM_TS { get; set; }
    }
}
