/*
 * Holds one record of a uint NUMENR_XX and seven strings. CODE01_IT to CODE05_IT are five separate
 * properties, with a single CORR01_IT beside them.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class interf
    {
        public uint NUMENR_XX { get; set; }
        public string CODE01_IT { get; set; }
        public string CODE02_IT { get; set; }
        public string CODE03_IT { get; set; }
        public string CODE04_IT { get; set; }
        public string CODE05_IT { get; set; }
        public string CODINT_IT { get; set; }
        public string CORR01_IT { get; set; }
    }
}
