/*
 * Holds data only, with no logic; its two DateOnly properties are non-nullable, so an unset one
 * reads as DateOnly.MinValue, and MNTTOT_DR is a double.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pdetret
    {
        public uint NUMENR_XX { get; set; }
        public string CODTYP_TC { get; set; }
        public DateOnly DATSAI_DR { get; set; }
        public DateOnly DATVRS_DR { get; set; }
        public string ECHREF_DR { get; set; }
        public string IDTDRT_DR { get; set; }
        public string LIBEDT_DR { get; set; }
        public string LIBRET_DR { get; set; }
        public double MNTTOT_DR { get; set; }
        public string NUMDOC_DR { get; set; }
    }
}
