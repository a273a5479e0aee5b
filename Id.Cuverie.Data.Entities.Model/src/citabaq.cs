/*
 * Declares a partial class whose VOLUME_CA is an int starting at 0, while HTVIDE_CA and NUCOMP_CA
 * are strings that stay null when unset.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class citabaq
    {
        public uint NUMENR_XX { get; set; }
        public string CODCIT_CI { get; set; }
        public string HTVIDE_CA { get; set; }
        public string NUCOMP_CA { get; set; }
        public int VOLUME_CA { get; set; }
    }
}
