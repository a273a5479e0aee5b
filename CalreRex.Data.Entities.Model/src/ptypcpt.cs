#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class ptypcpt
    {
        public uint NUMENR_XX { get; set; }
        public bool AVOIR_TC { get; set; }
        public string CODMOD_MF { get; set; }
        public string CODREF_TC { get; set; }
        public string CODTYP_TC { get; set; }
        public string LIBEDT_TC { get; set; }
        public string LIBTYP_TC { get; set; }
        public string NATURE_TC { get; set; }
        /// <summary>
        /// Signed ints, so nothing in this type stops negative values; all five read 0 when unset.
        /// </summary>
        public int POSANN_TC { get; set; }
        public int POSSOC_TC { get; set; }
        public int POSTFA_TC { get; set; }
        public int TAIANN_TC { get; set; }
        public int TAITFA_TC { get; set; }
        public string TXTFIX_TC { get; set; }
        public string TYPEAV_TC { get; set; }
    }
}
