/*
 * Holds data only, with no logic; its five numeric fields are doubles, and nothing here derives
 * any of them from the others.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pescmpt
    {
        public uint NUMENR_XX { get; set; }
        public string CODTVA_TV { get; set; }
        public string IDTDRT_DR { get; set; }
        public double ITTAUX_ES { get; set; }
        public double MHTFRA_ES { get; set; }
        public double MNTTVA_ES { get; set; }
        public double NBJINT_ES { get; set; }
        public double TVTAUX_TV { get; set; }
    }
}
