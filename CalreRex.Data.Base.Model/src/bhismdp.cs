/*
 * Row keyed by CODUTI_UT with a DateOnly and two strings whose names match columns of butilis.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class bhismdp
    {
        public uint NUMENR_XX { get; set; }
        public string CODUTI_UT { get; set; }
        public DateOnly DATMMP_UT { get; set; }
        public string METHOD_XX { get; set; }
        public string MOTPAS_UT { get; set; }
    }
}
