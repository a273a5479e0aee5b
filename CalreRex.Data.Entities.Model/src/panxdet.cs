/*
 * Maps one panxdet row; being partial, the class can gain members from other declarations of the
 * same name in this namespace.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class panxdet
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODANX_AN { get; set; }
        public string CODART_AR { get; set; }
        public bool EDTTOT_AN { get; set; }
        /// <summary>
        /// ORDCOL_AN is a double, not an integer, so it can hold fractions.
        /// </summary>
        public double ORDCOL_AN { get; set; }
    }
}
