/*
 * Holds one pregion record: scalar properties plus a collection of pcommun_region objects.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pregion
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string CODREG_RE { get; set; }
        public string LIBREG_RE { get; set; }
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        /// <summary>
        /// A new instance starts with an empty List, so reading it before assignment yields no
        /// items rather than null; it is virtual, so a derived type may override it.
        /// </summary>
        public virtual ICollection<pcommun_region> pcommun_regions { get; set; } = new List<pcommun_region>();
    }
}
