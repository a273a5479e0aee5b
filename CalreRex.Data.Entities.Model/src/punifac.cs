/*
 * Row for a CODUNI_UF code, a name punicnv also carries, with text, a flag and an ordering number.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class punifac
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string CODUNI_UF { get; set; }
        public string LIBRED_UF { get; set; }
        public string LIBUNI_UF { get; set; }
        /// <summary>
        /// A byte, so NBRDEC_UF is 0 through 255.
        /// </summary>
        public byte NBRDEC_UF { get; set; }
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
    }
}
