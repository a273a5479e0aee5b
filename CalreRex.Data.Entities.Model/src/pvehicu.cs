#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pvehicu
    {
        /// <summary>
        /// Row for a CODVEH_VH code with IMMATR_VH, two text strings, an active flag, an ordering
        /// number and QCREAT_XX/QMODIF_XX.
        /// </summary>
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string CODVEH_VH { get; set; }
        public string IMMATR_VH { get; set; }
        public string LIBRED_VH { get; set; }
        public string LIBVEH_VH { get; set; }
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
    }
}
