/*
 * Row with two double columns, SELEC1_TA and VOLUME_TA, and string columns that include both
 * CODTAB_TA and CODTAB_TB.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class tabled
    {
        public uint NUMENR_XX { get; set; }
        public string ACTIVE_XX { get; set; }
        public string CODTAB_TA { get; set; }
        public string CODTAB_TB { get; set; }
        public string LIBTAB_TA { get; set; }
        /// <summary>
        /// ORDAFF_TA is a string, so sorting by it is textual rather than numeric.
        /// </summary>
        public string ORDAFF_TA { get; set; }
        public double SELEC1_TA { get; set; }
        public string TEXTE1_TA { get; set; }
        public double VOLUME_TA { get; set; }
    }
}
