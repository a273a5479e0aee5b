/*
 * Holds one pparacc record: NUMENR_XX plus four strings, with no behaviour.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pparacc
    {
        public uint NUMENR_XX { get; set; }
        public string CODACC_AC { get; set; }
        public string CODDON_AC { get; set; }
        public string TYPACC_AC { get; set; }
        public string TYPDON_AC { get; set; }
    }
}
