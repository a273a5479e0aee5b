/*
 * Row with a required start TimeOnly and an optional end TimeOnly, copyable through Clone.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pseqdet : ICloneable
    {
        public uint NUMENR_XX { get; set; }
        public string CODEQU_EQ { get; set; }
        public string CODUTI_UT { get; set; }
        public DateOnly DATSUI_SE { get; set; }
        public TimeOnly HEUDEB_SE { get; set; }
        /// <summary>
        /// Nullable, so a row can have a start without an end.
        /// </summary>
        public TimeOnly? HEUFIN_SE { get; set; }
        public string IDENTI_SE { get; set; }
        public string IDTDET_SE { get; set; }
        public DateTime INSTAN_XX { get; set; }
        public byte NBPERS_SE { get; set; }
        public string TYPACT_SE { get; set; }

        /// <summary>
        /// MemberwiseClone makes a shallow copy; every member is a value type or an immutable
        /// string, so edits to the copy leave the original unchanged.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}
