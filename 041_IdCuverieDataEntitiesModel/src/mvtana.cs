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
        /// Shallow copy: a new row with the same column values, key included.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}
