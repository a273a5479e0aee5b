#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class putiprf
    {
        /// <summary>
        /// Link row pairing CODUTI_UT with PROFIL_CU, names putimcu also has.
        /// </summary>
        public uint NUMENR_XX { get; set; }
        public string CODUTI_UT { get; set; }
        public string PROFIL_CU { get; set; }
    }
}
