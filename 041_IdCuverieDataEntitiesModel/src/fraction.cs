#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class fraction
    {
        public uint NUMENR_XX { get; set; }
        public string ACTIVE_XX { get; set; }
        public string CODFRA_FR { get; set; }
        public string LIBFRA_FR { get; set; }
        public int POIDSM_FR { get; set; }
    }
}
