/*
 * Row of string columns, among them CODUTI_UT and CODIDC_IC, names also used by butilis and
 * bidtcon.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class bparpost
    {
        public uint NUMENR_XX { get; set; }
        public string CODIDC_IC { get; set; }
        public string CODMTC_PP { get; set; }
        public string CODSEC_PP { get; set; }
        public string CODUTI_UT { get; set; }
        public string INDICE_PP { get; set; }
        public string NOMAPP_XX { get; set; }
        public string VALEUR_PP { get; set; }
    }
}
