/*
 * Small row: the uint counter and three strings, ACTIVE_XX, CODTRA_TR and NOMTRA_TR.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class transp
    {
        public uint NUMENR_XX { get; set; }
        public string ACTIVE_XX { get; set; }
        public string CODTRA_TR { get; set; }
        public string NOMTRA_TR { get; set; }
    }
}
