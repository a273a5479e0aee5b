/*
 * Holds one plquais record as settable properties only, with no validation or behaviour. Nullable
 * warnings are off, so strings may be null.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class plquais
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        /// <summary>
        /// A double, so fractional capacities are stored in binary floating point, and a value such
        /// as 0.1 is not exact.
        /// </summary>
        public double CAPACI_LQ { get; set; }
        public string CODCEN_CN { get; set; }
        public string Dock { get; set; }
        public bool MULTIP_LQ { get; set; }
        public string NUMAFF_LQ { get; set; }
        /// <summary>
        /// A ushort caps this at 0 to 65535; assigning an int such as 70000 needs a cast and wraps
        /// to 4464 when unchecked.
        /// </summary>
        public ushort NUMLIG_LQ { get; set; }
        public uint ORDRES_XX { get; set; }
        public string TYPLIG_LQ { get; set; }
    }
}
