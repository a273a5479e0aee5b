/*
 * Maps one panxrub row; it shares the ANNEEV_XX and CODANX_AN column names and types with panxent
 * and panxdet, and adds two double columns and a bool.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class panxrub
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODANX_AN { get; set; }
        public string CODRUB_RU { get; set; }
        public double COLREF_AN { get; set; }
        public double PRXFAC_AN { get; set; }
        public bool PRXMOD_AN { get; set; }
    }
}
