/*
 * Declares a partial class of a uint NUMENR_XX and five string properties; with nullable analysis
 * disabled, any string may be null without a warning.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class anaechd
    {
        public uint NUMENR_XX { get; set; }
        public string CODANA_AT { get; set; }
        public string DATANA_AD { get; set; }
        public string NUMANA_AD { get; set; }
        public string NUMECH_AE { get; set; }
        public string VALANA_AD { get; set; }
    }
}
