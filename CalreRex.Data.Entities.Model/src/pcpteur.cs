/*
 * Maps one pcpteur row of five string columns and the double VALEUR_CP, unlike the decimal and int
 * value columns of pcptfac and pcptstk.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcpteur
    {
        public uint NUMENR_XX { get; set; }
        public string CODCP1_CP { get; set; }
        public string CODCP2_CP { get; set; }
        public string CODCP3_CP { get; set; }
        public string CODCP4_CP { get; set; }
        public string TYPCPT_CP { get; set; }
        public double VALEUR_CP { get; set; }
    }
}
