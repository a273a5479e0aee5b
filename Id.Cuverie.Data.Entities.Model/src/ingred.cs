/*
 * Holds one record of a uint NUMENR_XX and six strings. There is no other numeric column, so every
 * remaining value is text or null.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class ingred
    {
        public uint NUMENR_XX { get; set; }
        public string ALLERG_IG { get; set; }
        public string CODING_IG { get; set; }
        public string FAMING_IG { get; set; }
        public string IACTIF_IG { get; set; }
        public string LIBING_IG { get; set; }
        public string ORDRES_XX { get; set; }
    }
}
