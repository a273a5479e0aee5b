/*
 * Declares a partial class of a uint NUMENR_XX and two strings, CODCEP_CE and COULEU_CE.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class cepage
    {
        public uint NUMENR_XX { get; set; }
        public string CODCEP_CE { get; set; }
        public string COULEU_CE { get; set; }
    }
}
