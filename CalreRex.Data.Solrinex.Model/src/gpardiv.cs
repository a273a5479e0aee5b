#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class gpardiv
    {
        /// <summary>
        /// Entity of a TYPPAR_PH string, three CODPA*_PH strings and five VALPA*_PH strings, all
        /// separate slots. When mapped, OnModelCreating caps each string at 100 characters and keys
        /// the row by NUMENR_XX.
        /// </summary>
        public uint NUMENR_XX { get; set; }
        public string TYPPAR_PH { get; set; }
        public string CODPA1_PH { get; set; }
        public string CODPA2_PH { get; set; }
        public string CODPA3_PH { get; set; }
        public string VALPA1_PH { get; set; }
        public string VALPA2_PH { get; set; }
        public string VALPA3_PH { get; set; }
        public string VALPA4_PH { get; set; }
        public string VALPA5_PH { get; set; }
    }
}
