/*
 * Row that pairs CODUTI_UT with a parameter name and value.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class butiprm
    {
        public uint NUMENR_XX { get; set; }
        public string CODUTI_UT { get; set; }
        public string NOMPRM_UP { get; set; }
        public string VALEUR_UP { get; set; }
    }
}
