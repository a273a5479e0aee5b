/*
 * Minimal row: the uint counter and one string CODSOC_SO.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class societe
    {
        public uint NUMENR_XX { get; set; }
        public string CODSOC_SO { get; set; }
    }
}
