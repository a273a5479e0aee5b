/*
 * Maps one papient row of string columns plus two unsigned numbers; with nullable annotations
 * disabled, any string here may be null and reading it raises no warning.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class papient
    {
        public uint NUMENR_XX { get; set; }
        public string CLEAPI_AP { get; set; }
        public string CODAPI_AP { get; set; }
        public uint ORDRES_XX { get; set; }
        public string PASSWD_AP { get; set; }
        public string URLAPI_AP { get; set; }
        public string USERNM_AP { get; set; }
    }
}
