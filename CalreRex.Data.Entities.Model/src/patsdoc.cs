/*
 * Maps one patsdoc row of six columns, all strings except the uint NUMENR_XX, and any of the
 * strings may be null.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class patsdoc
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODSOC_SO { get; set; }
        public string CODTIE_TI { get; set; }
        public string DOCUME_XX { get; set; }
        public string TYPATS_XX { get; set; }
    }
}
