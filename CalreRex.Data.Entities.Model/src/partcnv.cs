/*
 * Maps one partcnv row: six string columns, two double columns and one nullable double.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class partcnv
    {
        public uint NUMENR_XX { get; set; }
        public string ARTDST_AC { get; set; }
        public string ARTSRC_AC { get; set; }
        public string CODART_AR_DST { get; set; }
        public string CODART_AR_SRC { get; set; }
        public double DIVISE_AC { get; set; }
        public double MULTIP_AC { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        /// <summary>
        /// VCNVERS_VC is the only nullable value column here and can hold null, while DIVISE_AC and
        /// MULTIP_AC always carry a number, 0 when unset.
        /// </summary>
        public double? VCNVERS_VC { get; set; }
    }
}
