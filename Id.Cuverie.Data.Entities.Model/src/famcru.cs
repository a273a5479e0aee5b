/*
 * Holds one record of a uint NUMENR_XX and nine strings. CODFCR_FC shares its name and type with
 * cru and crucep, and CODTFR_FT shares its name and type with fractyp and mvtcom.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class famcru
    {
        public uint NUMENR_XX { get; set; }
        public string ACTIVE_XX { get; set; }
        public string CODFCR_FC { get; set; }
        public string CODGFC_GF { get; set; }
        public string CODSIT_SE { get; set; }
        public string CODTFR_FT { get; set; }
        public string COULEU_CE { get; set; }
        public string LIBFCR_FC { get; set; }
        public string ORDDEG_XX { get; set; }
        public string REGFCR_FC { get; set; }
    }
}
