/*
 * Holds one prglene record with the common ACTIVE_XX, ORDRES_XX, QCREAT_XX and QMODIF_XX members.
 * CODRGL_RL links by name to prglend.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class prglene
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string CODCEN_CN { get; set; }
        public string CODRGL_RL { get; set; }
        public string LIBRED_RL { get; set; }
        public string LIBRGL_RL { get; set; }
        /// <summary>
        /// Unsigned, so it cannot be negative.
        /// </summary>
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public string SOCFAC_XX { get; set; }
    }
}
