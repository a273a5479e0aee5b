/*
 * Row of a uint NUMENR_XX and string columns for a code, a label and a colour.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class brcepag
    {
        public uint NUMENR_XX { get; set; }
        public string CODCEP_XX { get; set; }
        public string COULEU_XX { get; set; }
        public string LIBCEP_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
    }
}
