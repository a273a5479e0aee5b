#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class yasstab
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEC_XX { get; set; }
        public string CODASS_XX { get; set; }
        public string CODCUV_CU { get; set; }
        public string CODPRO_PR { get; set; }
        public string NUMMVT_MV { get; set; }
        public string POMPEE_YT { get; set; }
        public double VOLUME_YT { get; set; }

        /// <summary>
        /// Shallow copy: a new row with the same column values; the NUMENR_XX counter is left for the
        /// database to give, as the copy is stored as a row of its own.
        /// </summary>
        public object Clone()
        {
            var copy = (yasstab)MemberwiseClone();
            copy.NUMENR_XX = 0;
            return copy;
        }
    }
}
