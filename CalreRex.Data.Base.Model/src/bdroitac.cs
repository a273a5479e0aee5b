/*
 * Row whose six text columns are named in BdroitacFields, plus three bool columns and REFUSE_AC;
 * IOptionAccesManager works over this type, and nullable annotations are off.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class bdroitac
    {
        public uint NUMENR_XX { get; set; }
        public string CODACC_AC { get; set; }
        public bool DLECTU_AC { get; set; }
        public bool DMODIF_AC { get; set; }
        public bool DSUPPR_AC { get; set; }
        public string NOMAPP_XX { get; set; }
        public string NOMDBA_XX { get; set; }
        public string NOMOPT_PM { get; set; }
        public bool REFUSE_AC { get; set; }
        public string TYPACC_AC { get; set; }
        public string TYPOPT_AC { get; set; }
    }
}
