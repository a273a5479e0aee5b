/*
 * Row with two bool columns, MULFEN_PM and an order number; its NIVEAU_PM is a string, unlike the
 * sbyte NIVEAU_UT on butilis.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class bparmenu
    {
        public uint NUMENR_XX { get; set; }
        public bool DMODIF_PM { get; set; }
        public bool DSUPPR_PM { get; set; }
        public string LIBOPT_PM { get; set; }
        public bool MULFEN_PM { get; set; }
        public string NIVEAU_PM { get; set; }
        public string NOMAPP_XX { get; set; }
        public string NOMDBA_XX { get; set; }
        public string NOMOPT_PM { get; set; }
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public string QSUPPR_XX { get; set; }
    }
}
