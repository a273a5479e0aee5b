/*
 * Row with a uint NUMENR_XX, two bools and string columns, one of them IDTWDG_WG, a column name
 * bwidget also has.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class bdrtwdg
    {
        public uint NUMENR_XX { get; set; }
        public bool ACCAUT_XX { get; set; }
        public bool ACCREF_XX { get; set; }
        public string CODACC_DW { get; set; }
        public string IDTDRW_DW { get; set; }
        public string IDTWDG_WG { get; set; }
        public string TYPACC_DW { get; set; }
    }
}
