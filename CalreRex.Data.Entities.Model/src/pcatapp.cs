/*
 * Maps one pcatapp row of three string columns, the bool GSTEQD_CA and the unsigned ORDRES_XX.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcatapp
    {
        public uint NUMENR_XX { get; set; }
        public string CODAPP_AP { get; set; }
        public string CODCAA_CA { get; set; }
        public string CODDEN_DM { get; set; }
        public bool GSTEQD_CA { get; set; }
        public uint ORDRES_XX { get; set; }
    }
}
