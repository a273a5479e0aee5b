/*
 * Plain data class of a uint NUMENR_XX and three strings, plus a nested Property class holding
 * their names.
 */
#nullable disable

namespace CalreRex.Data.Solrinex.Model
{
    public partial class gtiersl
    {
        public uint NUMENR_XX { get; set; }
        public string CODTIE_TI { get; set; }
        public string TYPTIE_TL { get; set; }
        public string SOCIET_TL { get; set; }

        /// <summary>
        /// Column names, for criteria built by name.
        /// </summary>
        public static class Property
        {
            /// <summary>
            /// Each constant equals its property name, and renaming a property leaves the constant
            /// unchanged.
            /// </summary>
            public const string CODTIE_TI = "CODTIE_TI";
            public const string TYPTIE_TL = "TYPTIE_TL";
            public const string SOCIET_TL = "SOCIET_TL";
        }
    }
}
