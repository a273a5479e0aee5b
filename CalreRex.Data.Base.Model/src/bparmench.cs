/*
 * Row of a uint NUMENR_XX and three string columns.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class bparmench
    {
        public uint NUMENR_XX { get; set; }
        public string CHEMIN_PM { get; set; }
        public string NOMAPP_XX { get; set; }
        public string NOMOPT_PM { get; set; }
    }
}
