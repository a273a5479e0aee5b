/*
 * Holds one pquotas record whose only member is NUMENR_XX.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pquotas
    {
        public uint NUMENR_XX { get; set; }
    }
}
