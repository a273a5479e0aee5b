/*
 * Row with a uint NUMENR_XX and application columns; nullable annotations are off, so its strings
 * carry no null contract.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class bapplic
    {
        public uint NUMENR_XX { get; set; }
        public bool ACCAUT_XX { get; set; }
        public bool INTGRT_XX { get; set; }
        public string LIBAPP_XX { get; set; }
        public string NOMAPP_XX { get; set; }
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
    }
}
