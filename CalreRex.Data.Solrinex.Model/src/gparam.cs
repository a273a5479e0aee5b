#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class gparam
    {
        /// <summary>
        /// Entity holding a CODPAR_PG/VALEUR_PG string pair, each capped at 100 characters.
        /// </summary>
        public uint NUMENR_XX { get; set; }
        public string CODPAR_PG { get; set; }
        public string VALEUR_PG { get; set; }
    }
}
