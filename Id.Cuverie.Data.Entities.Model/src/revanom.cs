/*
 * All-string row whose columns come in ORI/DES pairs: CODORI_ML and CODDES_ML, PROORI_ML and
 * PRODES_ML, REVORI_ML and REVDES_ML, TYPORI_ML and TYPDES_ML, plus RVBIOO_ML and RVBIOD_ML. The
 * class itself does not compare them.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class revanom
    {
        public uint NUMENR_XX { get; set; }
        public string CODDES_ML { get; set; }
        public string CODORI_ML { get; set; }
        public string DATMVT_MV { get; set; }
        public string NUMMVT_MV { get; set; }
        public string PRODES_ML { get; set; }
        public string PROORI_ML { get; set; }
        public string REVDES_ML { get; set; }
        public string REVORI_ML { get; set; }
        public string RVBIOD_ML { get; set; }
        public string RVBIOO_ML { get; set; }
        public string TYPDES_ML { get; set; }
        public string TYPORI_ML { get; set; }
    }
}
