#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class gparcat
    {
        /// <summary>
        /// Entity of three strings; CODDON_GT shares its name with ptabfic, and each string is
        /// capped at 100 characters.
        /// </summary>
        public uint NUMENR_XX { get; set; }
        public string CODDON_GT { get; set; }
        public string SOCIET_TL { get; set; }
        public string TYPTIE_TI { get; set; }
    }
}
