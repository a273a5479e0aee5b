/*
 * Holds one presocomvaa record. Unlike its sibling classes, it has no NUMENR_XX property, only
 * four strings.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class presocomvaa
    {
        public string ANNEEV_XX { get; set; }
        public string CODCEP_CD { get; set; }
        public string CODCOM_CO { get; set; }
        public string GRPAPR_GR { get; set; }
    }
}
