/*
 * Holds data only, with no logic; PRIXHT_SA and QUANTI_SA are doubles, so any product or total
 * built from them is subject to binary floating-point rounding.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcstart
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODART_AR { get; set; }
        public string CODEMP_EM { get; set; }
        public string CODLOT_LS { get; set; }
        public string IDTCSA_SA { get; set; }
        public string IDTCSE_SE { get; set; }
        public string LIBELL_SA { get; set; }
        /// <summary>
        /// A ushort, limited to 0 through 65535.
        /// </summary>
        public ushort NUMLIG_SA { get; set; }
        public double PRIXHT_SA { get; set; }
        public double QUANTI_SA { get; set; }
    }
}
