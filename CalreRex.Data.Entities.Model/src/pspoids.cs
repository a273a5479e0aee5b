/*
 * Row with codes, text, an active flag, an ORDRES_XX number and small numeric counters, with no
 * behaviour of its own.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pspoids
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string CODSPD_SP { get; set; }
        public string LIBRED_SP { get; set; }
        public string LIBSPD_SP { get; set; }
        public uint ORDRES_XX { get; set; }
        public string PGNPAL_SP { get; set; }
        public string PGNPVT_SP { get; set; }
        /// <summary>
        /// A ushort limits PNBCAI_SP to 0 through 65535, and PNBPAD_SP below is a byte limited to 0
        /// through 255; an explicit cast from a wider value wraps unless it runs in a checked
        /// context.
        /// </summary>
        public ushort PNBCAI_SP { get; set; }
        public byte PNBPAD_SP { get; set; }
        public bool PSNBPA_SP { get; set; }
        public bool PSPDSB_SP { get; set; }
        public string PTYCAI_SP { get; set; }
        public string PTYPAL_SP { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
    }
}
