/*
 * Maps one papport row whose columns are all strings except NUMENR_XX and the single numeric
 * column QUANTI_PP. Since #nullable disable is in force, none of the string properties is marked
 * nullable, so code that reads them gets no null warnings even though each may be null.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class papport
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public string CODART_AR { get; set; }
        public string CODCEN_CN { get; set; }
        public string CODTIE_TI { get; set; }
        public string IDENTI_PP { get; set; }
        public string INDCTT_TT { get; set; }
        public string LIESTK_PP { get; set; }
        public string LLCEPA_PP { get; set; }
        public string LLDENO_PP { get; set; }
        public string NUMCTT_TT { get; set; }
        public string PRODEC_PP { get; set; }
        public string PSAPPL_PP { get; set; }
        public string PSCEPA_PP { get; set; }
        public string PSDENO_PP { get; set; }
        /// <summary>
        /// QUANTI_PP is a double, so sums over many rows can carry binary rounding error; for
        /// example 0.1 + 0.2 gives 0.30000000000000004.
        /// </summary>
        public double QUANTI_PP { get; set; }
        public string SCCEPA_PP { get; set; }
        public string SCIDEN_PP { get; set; }
        public string SDCEPA_PP { get; set; }
        public string SDCOMM_PP { get; set; }
        public string SDIDEN_PP { get; set; }
        public string SDMEXP_PP { get; set; }
        public string SDREGL_PP { get; set; }
        public string SOCIET_TT { get; set; }
        public string TYPLIG_PP { get; set; }
    }
}
