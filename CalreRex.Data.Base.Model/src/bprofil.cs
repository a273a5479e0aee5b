/*
 * Row with an active flag, an order number and string columns; IProfilesManager works over this
 * type, and so do the mail and SMS profile managers that extend it.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class bprofil
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string CODUTI_UT { get; set; }
        public uint ORDRES_XX { get; set; }
        public string PRFDET_PF { get; set; }
        public string PRFLIB_PF { get; set; }
        public string PRFNUM_PF { get; set; }
        public string PRFTYP_PF { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public string QSUPPR_XX { get; set; }
    }
}
