#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class palgrib
    {
        public uint NUMENR_XX { get; set; }
        public string NUMALG_AR { get; set; }
    }
}
