/*
 * Row of per-CODUTI_UT settings: several strings and three bools that read false until set.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class putimcu
    {
        public uint NUMENR_XX { get; set; }
        public string CENDEP_CU { get; set; }
        public string CENPRS_CU { get; set; }
        public string CODUTI_UT { get; set; }
        public bool CPTSRV_CU { get; set; }
        public string DEFEQU_CU { get; set; }
        public string DEFVEH_CU { get; set; }
        public string ECROPT_CU { get; set; }
        public string IDTOPT_CU { get; set; }
        public string PROFIL_CU { get; set; }
        public bool SAIAVC_CU { get; set; }
        public string SECTEU_CU { get; set; }
        public string TYPENV_CU { get; set; }
        public bool VISAVC_CU { get; set; }
    }
}
