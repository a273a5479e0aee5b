#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class gcatlet
    {
        /// <summary>
        /// Entity carrying only NUMENR_XX, which OnModelCreating makes its primary key.
        /// </summary>
        public uint NUMENR_XX { get; set; }
    }
}
