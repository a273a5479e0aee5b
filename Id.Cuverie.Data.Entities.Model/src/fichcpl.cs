/*
 * Holds one record of a uint NUMENR_XX and five strings, all null on a new instance since none has
 * an initializer.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class fichcpl
    {
        public uint NUMENR_XX { get; set; }
        public string CODDON_FH { get; set; }
        public string CODFIC_FH { get; set; }
        public string CODRUB_FH { get; set; }
        public string VALMEM_FH { get; set; }
        public string VALTEX_FH { get; set; }
    }
}
