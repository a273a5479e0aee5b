/*
 * Holds the widest field set of the cst-named classes and has the IDTCSE_SE property that they
 * also carry; there is no logic. Because nullable checks are off, any string may be null, and
 * nothing here requires any value to be set.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class pcstent
    {
        public uint NUMENR_XX { get; set; }
        /// <summary>
        /// Defaults to false when unset, as does BPEDIT_SE.
        /// </summary>
        public bool BLEDIT_SE { get; set; }
        public bool BPEDIT_SE { get; set; }
        public string CODMOD_MS { get; set; }
        public string CODSOC_SO { get; set; }
        public string CODTIE_TI { get; set; }
        public string CODTYP_CS { get; set; }
        /// <summary>
        /// DateOnly is not nullable here, so an unset value reads as DateOnly.MinValue, not null.
        /// </summary>
        public DateOnly DATCSE_SE { get; set; }
        public DateOnly DATMVT_SE { get; set; }
        public string DEPDRT_SE { get; set; }
        public string DEPPHY_SE { get; set; }
        public string ETATCD_SE { get; set; }
        public string ETATFA_SE { get; set; }
        public string IDTCSE_SE { get; set; }
        public string IDTMCM_SE { get; set; }
        public string IDTMDR_SE { get; set; }
        public string IDTMVT_ME { get; set; }
        public string LIBCSE_SE { get; set; }
        public string NUMERO_SE { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public string QVALID_XX { get; set; }
        public string REFEXT_SE { get; set; }
        public string TIEANX_SE { get; set; }
    }
}
