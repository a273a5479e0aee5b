/*
 * Maps one pbascul row to settable properties, mostly strings, with the bools ACTIVE_XX and
 * TRANSF_BC and an unsigned ORDRES_XX. CODBSC_BC, a string, recurs with the same name and type in
 * pbpesee and pbplots.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pbascul
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string CODBSC_BC { get; set; }
        public string CODCEN_CN { get; set; }
        public string CODDVC_DS { get; set; }
        public string CODSPD_SP { get; set; }
        public string LIBBSC_BC { get; set; }
        public string LIBRED_BC { get; set; }
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public string SCNPAL_BC { get; set; }
        public bool TRANSF_BC { get; set; }
    }
}
