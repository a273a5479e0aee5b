#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class gnatrel
    {
        /// <summary>
        /// Entity whose EXPORT_NR bool is stored as one fixed-length character through
        /// BoolToStringConverter.
        /// </summary>
        public uint NUMENR_XX { get; set; }
        public string CODRNT_NR { get; set; }
        public bool EXPORT_NR { get; set; }
    }
}
