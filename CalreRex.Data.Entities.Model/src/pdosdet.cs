/*
 * Holds data only; CODCRQ_CQ also appears on pcritva, and CODDOS_DO also appears on pdosent.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pdosdet
    {
        public uint NUMENR_XX { get; set; }
        public string CODCRQ_CQ { get; set; }
        public string CODDOS_DO { get; set; }
    }
}
