/*
 * Row of NUMENR_XX plus three strings, the same columns as version with the record number added.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class bversion
    {
        public uint NUMENR_XX { get; set; }
        public string NOMAPP_XX { get; set; }
        public string TRCWDD_VS { get; set; }
        public string VRSAPP_XX { get; set; }
    }
}
