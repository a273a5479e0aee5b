/*
 * Plain class of settable properties, two unsigned integers and nine strings. With nullable
 * analysis disabled, the strings may hold null without compiler warnings.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pappoar
    {
        public uint NUMENR_XX { get; set; }
        public string CODART_AR { get; set; }
        public string GENOPE_TO { get; set; }
        public string LLDENO_PP { get; set; }
        public uint ORDCON_OA { get; set; }
        public string PRODEC_PP { get; set; }
        public string PSAPPL_PP { get; set; }
        public string PSCEPA_PP { get; set; }
        public string PSDENO_PP { get; set; }
        public string PSDEST_PP { get; set; }
        public string SDCOMM_PP { get; set; }
    }
}
