#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class gongtie
    {
        /// <summary>
        /// Entity read by ITabThirdManager; its ACTIVE_XX bool is stored as one fixed-length
        /// character through the converter.
        /// </summary>
        public uint NUMENR_XX { get; set; }
        public string CODONG_OT { get; set; }
        public bool ACTIVE_XX { get; set; }
        public uint ORDRES_XX { get; set; }
    }
}
