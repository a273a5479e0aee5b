/*
 * Holds data only, with no logic; every field except the uint NUMENR_XX is a string, including
 * IDTDAA_EX and NUMENL_EX, which pexplig also carries.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pexpdaa
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODCEN_CN { get; set; }
        public string DESTIN_XX { get; set; }
        public string DSTENG_CC { get; set; }
        public string IDTDAA_EX { get; set; }
        public string LIVREU_XX { get; set; }
        public string NUMDAA_EX { get; set; }
        public string NUMENL_EX { get; set; }
        public string TYPENL_EX { get; set; }
    }
}
