/*
 * Row whose first date and time, DATCNX_HC and HEUCNX_HC, are DateOnly and TimeOnly and always
 * set, while the second pair, DATDNX_HC and HEUDNX_HC, is nullable, so a row can exist without
 * them.
 */
#nullable disable

namespace CalreRex.Data.Base.Model
{
    public partial class bhiscon
    {
        public uint NUMENR_XX { get; set; }
        public string CODUTI_UT { get; set; }
        public DateOnly DATCNX_HC { get; set; }
        public DateOnly? DATDNX_HC { get; set; }
        public string DBDATA_HC { get; set; }
        public TimeOnly HEUCNX_HC { get; set; }
        public TimeOnly? HEUDNX_HC { get; set; }
        public string IDTHIS_HC { get; set; }
        public string IDTORD_HC { get; set; }
        public string IDTRES_HC { get; set; }
        public uint INSTAN_XX { get; set; }
        public string NOMAPP_XX { get; set; }
        public string SRCDON_HC { get; set; }
    }
}
