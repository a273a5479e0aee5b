#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class gdecisde
    {
        /// <summary>
        /// Entity with four strings, each capped at 100 characters by OnModelCreating when mapped,
        /// plus NUMENR_XX.
        /// </summary>
        public uint NUMENR_XX { get; set; }
        public string TYPDEC_DC { get; set; }
        public string NUMDEC_DC { get; set; }
        public string TYPPAR_DD { get; set; }
        public string CODPAR_DD { get; set; }
    }
}
