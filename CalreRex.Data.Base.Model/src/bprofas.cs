/*
 * Row whose PRFNUM_PF and PRFTYP_PF match columns of bprofil, alongside CODUTI_UT and CODIDC_IC.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class bprofas
    {
        public uint NUMENR_XX { get; set; }
        public string CODIDC_IC { get; set; }
        public string CODUTI_UT { get; set; }
        public string PRFNUM_PF { get; set; }
        public string PRFTYP_PF { get; set; }
    }
}
