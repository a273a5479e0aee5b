/*
 * Holds one record of a uint NUMENR_XX, eight strings and one double.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class mvtaff
    {
        public uint NUMENR_XX { get; set; }
        public string CODCUV_CU { get; set; }
        public string CODPRO_PR { get; set; }
        public string DATMVT_MV { get; set; }
        public string FERMOU_CU { get; set; }
        public string NUMLIG_ML { get; set; }
        public string NUMMVT_MV { get; set; }
        public string NUMOPE_MO { get; set; }
        public string PAFVAL_MF { get; set; }
        /// <summary>
        /// VOLUME_ML is a double here and in mvtlig but an int in mvtlcc, so copying it into mvtlcc
        /// truncates.
        /// </summary>
        public double VOLUME_ML { get; set; }
    }
}
