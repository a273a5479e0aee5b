/*
 * Maps one panxent row with settable properties, mixing string columns, two bool flags and an
 * unsigned ORDRES_XX.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class panxent
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODANX_AN { get; set; }
        public bool EDTMNT_AN { get; set; }
        public string LIBANX_AN { get; set; }
        public string LIBRED_AN { get; set; }
        /// <summary>
        /// ORDRES_XX is a uint and can never be negative; an unchecked cast of -1 from an int
        /// yields 4294967295.
        /// </summary>
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
    }
}
