/*
 * Plain data row: nine string columns, an int NBRCOL_MT and the uint NUMENR_XX, with get and set
 * only.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class mvttir
    {
        public uint NUMENR_XX { get; set; }
        public string CUVINA_MT { get; set; }
        public string DATTIR_MT { get; set; }
        public string FLACON_MT { get; set; }
        public string HEUTIR_MT { get; set; }
        /// <summary>
        /// NBRCOL_MT is a non-nullable int, so an unset value reads as 0 rather than null.
        /// </summary>
        public int NBRCOL_MT { get; set; }
        public string NUMLIG_MT { get; set; }
        public string NUMLOT_MT { get; set; }
        public string NUMMVT_MV { get; set; }
        public string NUMOPE_MO { get; set; }
        public string OBSERV_MT { get; set; }
    }
}
