/*
 * Row of string columns for a widget; NIVEAU_WG is a string, like bparmenu's level column.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class bwidget
    {
        public uint NUMENR_XX { get; set; }
        public string GROUPE_WG { get; set; }
        public string IDTWDG_WG { get; set; }
        public string LIBWDG_WG { get; set; }
        public string MODULE_WG { get; set; }
        public string NIVEAU_WG { get; set; }
        public string NOMAPP_XX { get; set; }
        public string NOMFEN_WG { get; set; }
        public string NOMWDG_WG { get; set; }
    }
}
