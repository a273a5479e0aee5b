/*
 * Flat row with two double columns, NKILOS_PD and VOLUME_PD, which default to 0, and five string
 * code columns.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class planad
    {
        public uint NUMENR_XX { get; set; }
        public string CODAPP_PD { get; set; }
        public string CODFRA_PD { get; set; }
        public string CODORI_PD { get; set; }
        public string CODTIE_TI { get; set; }
        public double NKILOS_PD { get; set; }
        public string NOMARC_PL { get; set; }
        public double VOLUME_PD { get; set; }
    }
}
