/*
 * Row of string and flag columns; eight of its string columns come in numbered pairs, one to four,
 * each with a D and a G variant.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class bparetat
    {
        public uint NUMENR_XX { get; set; }
        /// <summary>
        /// The eight CISO columns are independent strings, and the code ties no pair of them
        /// together.
        /// </summary>
        public string CISO1D_PE { get; set; }
        public string CISO1G_PE { get; set; }
        public string CISO2D_PE { get; set; }
        public string CISO2G_PE { get; set; }
        public string CISO3D_PE { get; set; }
        public string CISO3G_PE { get; set; }
        public string CISO4D_PE { get; set; }
        public string CISO4G_PE { get; set; }
        public bool IMPISO_PE { get; set; }
        public bool MULDES_PE { get; set; }
        public string NOMAPP_XX { get; set; }
        public string NOMETA_PE { get; set; }
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public string QSUPPR_XX { get; set; }
        public string TITETA_PE { get; set; }
        public string TYPDES_PE { get; set; }
        public string TYPETA_PE { get; set; }
    }
}
