/*
 * Holds data only, with no logic. It has eight numbered string slots, C01TYP_GN to C08TYP_GN,
 * numbered like pgnqdet's slots, and it shares CODGNQ_GN with pgnqdet.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pgnqent
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        /// <summary>
        /// These are eight separate properties, not an array, so handling all of them needs
        /// reflection or separate code for each slot.
        /// </summary>
        public string C01TYP_GN { get; set; }
        public string C02TYP_GN { get; set; }
        public string C03TYP_GN { get; set; }
        public string C04TYP_GN { get; set; }
        public string C05TYP_GN { get; set; }
        public string C06TYP_GN { get; set; }
        public string C07TYP_GN { get; set; }
        public string C08TYP_GN { get; set; }
        public string CODGNQ_GN { get; set; }
        public string LIBGNQ_GN { get; set; }
        public string LIBRED_GN { get; set; }
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
    }
}
