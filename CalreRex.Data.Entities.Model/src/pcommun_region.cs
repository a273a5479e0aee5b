/*
 * Maps one pcommun_region row; the column here is CODCEP_CD, where pcepage, pcompro and others use
 * CODCEP_CE.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcommun_region
    {
        public uint NUMENR_XX { get; set; }
        public string CODCEP_CD { get; set; }
        public string CODCOM_CO { get; set; }
        public string CODREG_RE { get; set; }
    }
}
