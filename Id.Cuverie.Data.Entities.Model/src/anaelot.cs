/*
 * Declares a partial class with a uint NUMENR_XX and seven strings under disabled nullable
 * analysis; DATCRE_AL and HEUCRE_AL are strings, not DateTime values, so nothing checks dates on
 * assignment.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class anaelot
    {
        public uint NUMENR_XX { get; set; }
        public string CODANA_AG { get; set; }
        public string CODSIT_SE { get; set; }
        public string DATCRE_AL { get; set; }
        public string GENAUT_AL { get; set; }
        public string HEUCRE_AL { get; set; }
        public string LIBLOT_AL { get; set; }
        public string NUMLOT_AL { get; set; }
    }
}
