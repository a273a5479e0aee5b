/*
 * Holds one palgrib row as plain settable properties; with nullable annotations off, NUMALG_AR may
 * be null without warnings.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class palgrib
    {
        public uint NUMENR_XX { get; set; }
        public bool DESTIN_AR { get; set; }
        public bool MODFAC_AR { get; set; }
        public string NUMALG_AR { get; set; }
        public bool VNTRIB_AR { get; set; }
    }
}
