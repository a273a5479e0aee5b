/*
 * Row with a flag, an ANNEEV_XX string and IDENTI_SE, a name pseqdet also carries.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pseqent
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string IDENTI_SE { get; set; }
    }
}
