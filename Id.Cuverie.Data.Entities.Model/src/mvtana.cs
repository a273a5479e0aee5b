#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class mvtana
    {
        public uint NUMENR_XX { get; set; }
        public string CODANA_AT { get; set; }
        public string NUMMVT_MV { get; set; }
        public string NUMOPE_MO { get; set; }
        public string VALANA_MA { get; set; }

        /// <summary>
        /// Shallow copy: a new row with the same column values; the NUMENR_XX counter is left for the
        /// database to give, as the copy is stored as a row of its own.
        /// </summary>
        public object Clone()
        {
            var copy = (mvtana)MemberwiseClone();
            copy.NUMENR_XX = 0;
            return copy;
        }
    }
}
