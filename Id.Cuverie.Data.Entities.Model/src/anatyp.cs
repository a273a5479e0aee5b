/*
 * Declares a partial class of nineteen properties with mixed types. GRACOU_AT, GRAMAX_AT and
 * GRAMIN_AT are doubles, while VALMIN_AT and VALMAX_AT are strings, so the two sets cannot be
 * compared without conversion. ANOIMP_AT is an int and LONGDE_AT, LONGEN_AT and TYPANA_AT are
 * shorts; all value-typed properties start at 0.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class anatyp
    {
        public uint NUMENR_XX { get; set; }
        public string ACTIVE_XX { get; set; }
        public int ANOIMP_AT { get; set; }
        public string ANOMES_AT { get; set; }
        public string CODANA_AT { get; set; }
        public double GRACOU_AT { get; set; }
        public double GRAMAX_AT { get; set; }
        public double GRAMIN_AT { get; set; }
        public string LIBANA_AT { get; set; }
        public string LIBRED_AT { get; set; }
        public short LONGDE_AT { get; set; }
        public short LONGEN_AT { get; set; }
        public string ORDRES_XX { get; set; }
        public string SOBLMC_AT { get; set; }
        public short TYPANA_AT { get; set; }
        public string UNITEM_AT { get; set; }
        public string VALBLQ_AT { get; set; }
        public string VALMAX_AT { get; set; }
        public string VALMIN_AT { get; set; }
    }
}
