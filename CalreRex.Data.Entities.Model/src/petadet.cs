/*
 * Holds a uint and three strings, including VALEUR_EE, so nothing is typed beyond text.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class petadet
    {
        public uint NUMENR_XX { get; set; }
        public string CODETA_EE { get; set; }
        public string CODPRM_ED { get; set; }
        public string VALEUR_EE { get; set; }
    }
}
