#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class gpays
    {
        /// <summary>
        /// Entity read by ICountryManager, holding a CODPAY_PY string also found on ptiersa.
        /// </summary>
        public uint NUMENR_XX { get; set; }
        public string CODPAY_PY { get; set; }
    }
}
