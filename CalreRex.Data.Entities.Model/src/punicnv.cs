/*
 * Row linking unit codes with QCREAT_XX/QMODIF_XX strings and three doubles.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class punicnv
    {
        public uint NUMENR_XX { get; set; }
        public string CODUNI_UF { get; set; }
        /// <summary>
        /// Nullable, so a row may have no COEFFI_UF, whereas DIVISE_UC and MULTIP_UC are
        /// non-nullable and read 0.0 when unset.
        /// </summary>
        public double? COEFFI_UF { get; set; }
        public double DIVISE_UC { get; set; }
        public double MULTIP_UC { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public string UNIDST_UC { get; set; }
        public string UNIREC_UF { get; set; }
        public string UNISRC_UC { get; set; }
    }
}
