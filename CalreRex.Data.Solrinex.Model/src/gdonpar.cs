#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class gdonpar
    {
        /// <summary>
        /// Entity read by IConfigurableDataManager; CODONG_OT matches the name on gongtie and
        /// gongdet.
        /// </summary>
        public uint NUMENR_XX { get; set; }
        public string CODDON_DP { get; set; }
        public string CODONG_OT { get; set; }
        public string TYPDON_DP { get; set; }
        public uint ORDRES_XX { get; set; }
    }
}
