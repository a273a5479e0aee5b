/*
 * Holds data only; ORDRES_XX is a uint, so it cannot be negative.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pdosent
    {
        public uint NUMENR_XX { get; set; }
        public string CODDOS_DO { get; set; }
        public uint ORDRES_XX { get; set; }
    }
}
