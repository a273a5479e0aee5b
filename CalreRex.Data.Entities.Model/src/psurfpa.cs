/*
 * Two-string row pairing CODCEP_CE with CODMEX_MX, names that psurfac also has.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class psurfpa
    {
        public uint NUMENR_XX { get; set; }
        public string CODCEP_CE { get; set; }
        public string CODMEX_MX { get; set; }
    }
}
