/*
 * Holds a data row that, unlike its neighbors, implements ICloneable through a shallow member-wise
 * copy.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pexplig : ICloneable
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODAPP_AP { get; set; }
        public string CODCEN_CN { get; set; }
        public string CODDEN_DM { get; set; }
        public string CODTFR_TF { get; set; }
        /// <summary>
        /// DateOnly? and TimeOnly? can be null even though nullable annotations are disabled,
        /// unlike the non-nullable pair on pexpent.
        /// </summary>
        public DateOnly? DATPRE_EX { get; set; }
        public string DESTIN_XX { get; set; }
        public TimeOnly? HEUPRE_EX { get; set; }
        public string IDTDAA_EX { get; set; }
        public int KILENL_EX { get; set; }
        public string NOMARC_MA { get; set; }
        public string NUMENL_EX { get; set; }
        public string NUMLOT_LO { get; set; }
        public string TYPENL_EX { get; set; }
        public double VOLENL_EX { get; set; }

        /// <summary>
        /// The result is typed as object, so callers cast it back to pexplig; every field is a
        /// value type or an immutable string, so the copy shares no mutable state with the source.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}
