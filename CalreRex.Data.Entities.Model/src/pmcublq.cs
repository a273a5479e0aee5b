/*
 * Holds one pmcublq record, a date and two flags, with no behaviour.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pmcublq
    {
        public uint NUMENR_XX { get; set; }
        public string CODEQU_EQ { get; set; }
        public DateOnly DATBLQ_MB { get; set; }
        /// <summary>
        /// Two independent bools; nothing in this type ties their values to each other or to the
        /// date.
        /// </summary>
        public bool PALBLQ_MB { get; set; }
        public bool PESBLQ_MB { get; set; }
    }
}
