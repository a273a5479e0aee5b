/*
 * Row of four strings plus an unsigned ORDRES_XX ordering number and the NUMENR_XX key.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pstdstk
    {
        public uint NUMENR_XX { get; set; }
        public string CODSTD_SD { get; set; }
        public string GSTSTK_SD { get; set; }
        public string LIBSTD_SD { get; set; }
        public string NATURE_SD { get; set; }
        public uint ORDRES_XX { get; set; }
    }
}
