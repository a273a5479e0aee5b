/*
 * Holds one record of a uint NUMENR_XX and six strings, with no numeric or DateTime column besides
 * NUMENR_XX.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class modeta
    {
        public uint NUMENR_XX { get; set; }
        public string CODETA_MO { get; set; }
        public string ENVMAI_MO { get; set; }
        public string ENVSMS_MO { get; set; }
        public string MESMAI_MO { get; set; }
        public string MESSMS_MO { get; set; }
        public string TYPETA_MO { get; set; }
    }
}
