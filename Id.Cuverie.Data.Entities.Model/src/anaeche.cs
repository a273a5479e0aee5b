/*
 * Disables nullable analysis for a partial class of twenty-three properties: NUMENR_XX as uint,
 * VOLUME_CU as double and the rest as strings. Dates and hours such as DATCRE_AE and HEUCRE_AE are
 * held as text, so ordering or arithmetic on them needs parsing first. VOLUME_CU starts at 0
 * rather than null, so an unset volume cannot be told apart from a zero one.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class anaeche
    {
        public uint NUMENR_XX { get; set; }
        public string CODANA_AG { get; set; }
        public string CODCUV_CU { get; set; }
        public string CODLAB_AE { get; set; }
        public string CODPRO_PR { get; set; }
        public string CODSIT_SE { get; set; }
        public string CODSTA_ST { get; set; }
        public string DATCRE_AE { get; set; }
        public string DATSAI_AE { get; set; }
        public string ECHCAL_AE { get; set; }
        public string ETQEDT_AE { get; set; }
        public string HEUCRE_AE { get; set; }
        public string NOMFIC_AE { get; set; }
        public string NUMDEG_AE { get; set; }
        public string NUMECH_AE { get; set; }
        public string NUMLOT_AL { get; set; }
        public string NVERRE_AE { get; set; }
        public string OBSCO1_AE { get; set; }
        public string OBSCO2_AE { get; set; }
        public string OBSERV_AE { get; set; }
        public string ORDECH_AE { get; set; }
        public string TYPECH_AE { get; set; }
        public double VOLUME_CU { get; set; }
    }
}
