/*
 * Entity with three strings, each capped at 100 characters by OnModelCreating when mapped.
 */
#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class gapplic
    {
        public uint NUMENR_XX { get; set; }
        public string CODAPL_AP { get; set; }
        public string LIBAPL_AP { get; set; }
        public string REPEXP_AP { get; set; }
    }
}
