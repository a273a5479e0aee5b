/*
 * Row with an active flag and an order number; its CODIDC_IC column name is shared with bparpost
 * and bprofas.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class bidtcon
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string CODIDC_IC { get; set; }
        public string LIBIDC_IC { get; set; }
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public string QSUPPR_XX { get; set; }
    }
}
