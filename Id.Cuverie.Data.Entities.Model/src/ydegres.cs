#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class ydegres
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEC_XX { get; set; }
        public string CODCUV_CU { get; set; }
        public string CODPRO_PR { get; set; }
        public string COMME1_YD { get; set; }
        public string COMME2_YD { get; set; }
        public string COMME3_YD { get; set; }
        public string CUVORI_YD { get; set; }
        public int MAJENR_XX { get; set; }
        public string NOTDEG_YD { get; set; }
        public string PERCHR_XX { get; set; }
        public string PERIOD_XX { get; set; }
        public string PROORI_YD { get; set; }
        public string TYPRES_YD { get; set; }
        public double VOLUME_CU { get; set; }

        /// <summary>
        /// Shallow copy: a new row with the same column values; the NUMENR_XX counter is left for the
        /// database to give, as the copy is stored as a row of its own.
        /// </summary>
        public object Clone()
        {
            var copy = (ydegres)MemberwiseClone();
            copy.NUMENR_XX = 0;
            return copy;
        }
    }
}
