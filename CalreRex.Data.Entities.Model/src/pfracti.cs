/*
 * Holds data only, with no logic; TOTFRA_FR is a stored double that is not computed here, so it
 * stays at whatever value last set it.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pfracti
    {
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string CODFRA_FR { get; set; }
        public string LIBFRA_FR { get; set; }
        public string LIBRED_FR { get; set; }
        public uint ORDRES_XX { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public double TOTFRA_FR { get; set; }
    }
}
