/*
 * Row for a CODUNI_UC code, as found on prubriq and punicnv, with text, a flag and numbers.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class punites
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string CODUNI_UC { get; set; }
        public string LIBRED_UC { get; set; }
        public string LIBUNI_UC { get; set; }
        /// <summary>
        /// NOMBRE_UC is a ushort (0 through 65535), and PDSKIL_UC below is a double.
        /// </summary>
        public ushort NOMBRE_UC { get; set; }
        public uint ORDRES_XX { get; set; }
        public double PDSKIL_UC { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public string TYPUNI_UC { get; set; }
    }
}
