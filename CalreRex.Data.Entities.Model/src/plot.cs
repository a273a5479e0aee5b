/*
 * Holds data only, with lowercase names and no NUMENR_XX; year is a string, not a number.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class plot
    {
        public string grape_variety { get; set; }
        public string town { get; set; }
        public string year { get; set; }
    }
}
