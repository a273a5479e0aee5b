/*
 * Row of a uint NUMENR_XX and two strings.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class blockjet
    {
        public uint NUMENR_XX { get; set; }
        public string NOMAPP_XX { get; set; }
        public string NOMDBA_XX { get; set; }
    }
}
