/*
 * Maps one pcompro row of six string columns; CODDAP_DC and CODCOM_CO also appear, with the same
 * types, in pcomvaa.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcompro
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODCEP_CE { get; set; }
        public string CODCOM_CO { get; set; }
        public string CODDAP_DC { get; set; }
        public string CODDEN_DM { get; set; }
        public string CODRGC_RC { get; set; }
    }
}
