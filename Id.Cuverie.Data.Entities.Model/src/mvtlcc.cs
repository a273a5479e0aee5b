/*
 * Holds one record of a uint NUMENR_XX, six strings and an int volume.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class mvtlcc
    {
        public uint NUMENR_XX { get; set; }
        public string CODCUV_CU { get; set; }
        public string CODPRO_PR { get; set; }
        public string NUMECH_AE { get; set; }
        public string NUMMVT_MV { get; set; }
        public string NUMOPE_MO { get; set; }
        public string NUMVID_MN { get; set; }
        /// <summary>
        /// VOLUME_ML is an int here but a double in mvtaff and mvtlig, so copying from those with a
        /// cast truncates, e.g. 350.8 becomes 350.
        /// </summary>
        public int VOLUME_ML { get; set; }
    }
}
