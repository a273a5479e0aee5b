/*
 * Holds one pmculpa record. Its IDTLOT_ML and IDTPAL_MP string properties share names with pmculot
 * and pmcupal respectively.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pmculpa
    {
        public uint NUMENR_XX { get; set; }
        public string IDTASS_LP { get; set; }
        public string IDTLOT_ML { get; set; }
        public string IDTPAL_MP { get; set; }
    }
}
