/*
 * Auto-property row with no behaviour: ten string columns, the uint counter and one double
 * VOLUME_MP, all defaulting to null or 0.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class mvtpre
    {
        public uint NUMENR_XX { get; set; }
        public string CODTIE_TI { get; set; }
        public string DATENL_PL { get; set; }
        public string HEUENL_PL { get; set; }
        /// <summary>
        /// KILOME_XX is typed string, not numeric, so any arithmetic on it needs parsing first.
        /// </summary>
        public string KILOME_XX { get; set; }
        public string NUMGRP_MP { get; set; }
        public string NUMMVT_MV { get; set; }
        public string OBSANA_MP { get; set; }
        public string OBSERV_MP { get; set; }
        public string TPSTRJ_TI { get; set; }
        public string TYPMVT_MV { get; set; }
        public double VOLUME_MP { get; set; }
    }
}
