/*
 * Holds data only, with no logic. It resembles pengctt without the contract and percentage fields,
 * and it adds the string APPDES_EN; NPPESE_SU defaults to false.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pengsli
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string APPDES_EN { get; set; }
        public string CODRDT_RD { get; set; }
        public string CODRGL_RL { get; set; }
        public string CODSOC_SO { get; set; }
        public string DESTIN_EN { get; set; }
        public string DESTIN_XX { get; set; }
        public string LIVREU_XX { get; set; }
        public bool NPPESE_SU { get; set; }
    }
}
