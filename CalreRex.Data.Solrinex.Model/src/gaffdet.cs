/*
 * Entity carrying only NUMENR_XX, which OnModelCreating makes its primary key.
 */
#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class gaffdet
    {
        public uint NUMENR_XX { get; set; }
    }
}
