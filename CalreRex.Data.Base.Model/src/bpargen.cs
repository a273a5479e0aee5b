/*
 * Row of three strings plus NUMENR_XX; IParameterManager works over this type.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class bpargen
    {
        public uint NUMENR_XX { get; set; }
        public string CODPAR_PG { get; set; }
        public string DBDATA_PG { get; set; }
        public string VALEUR_PG { get; set; }
    }
}
