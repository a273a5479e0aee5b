/*
 * Holds one wide record of 58 properties: a uint NUMENR_XX, three doubles (KILOME_MV, PDSTOT_MV
 * and VOLUME_MV) and strings for all the rest. The partial keyword lets other declarations add
 * members. With nullable annotations disabled, a new instance has every string null and every
 * double at zero, and nothing here checks or converts any value.
 */
#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    public partial class mvtent
    {
        public uint NUMENR_XX { get; set; }
        public string ANNEEV_MV { get; set; }
        public string BPOEDT_MV { get; set; }
        public string CITREL_CI { get; set; }
        public string CODCHA_CF { get; set; }
        public string CODCIT_CI { get; set; }
        public string CODOPE_MV { get; set; }
        public string CODSIT_SE { get; set; }
        public string CONFIR_MV { get; set; }
        public string CPRMVT_MV { get; set; }
        public string CPRTOP_MV { get; set; }
        public string CPTSER_MV { get; set; }
        /// <summary>
        /// DATARR_MV, HEUARR_MV and the other DAT and HEU columns are strings, so sorting or
        /// comparing them compares text, not DateTime values.
        /// </summary>
        public string DATARR_MV { get; set; }
        public string DATCIT_MV { get; set; }
        public string DATCON_MV { get; set; }
        public string DATENL_PL { get; set; }
        public string DATEOT_MV { get; set; }
        public string DATMPJ_MV { get; set; }
        public string DATMVT_MV { get; set; }
        public string DOCADM_MV { get; set; }
        public string DOCEDT_MV { get; set; }
        public string DPESEE_MV { get; set; }
        public string DURTRA_PL { get; set; }
        public string ENLEVE_MV { get; set; }
        public string ETQEDT_MV { get; set; }
        public string HEUARR_MV { get; set; }
        public string HEUCIT_MV { get; set; }
        public string HEUCON_MV { get; set; }
        public string HEUENL_PL { get; set; }
        public string HEUMPJ_MV { get; set; }
        public string HEUMVT_MV { get; set; }
        /// <summary>
        /// KILOME_MV and PDSTOT_MV are doubles that start at zero, so a zero cannot be told apart
        /// from a value never set.
        /// </summary>
        public double KILOME_MV { get; set; }
        public string LIBMVT_MV { get; set; }
        public string LSTTIE_MV { get; set; }
        public string MJVMIX_OP { get; set; }
        public string MJVREG_OP { get; set; }
        public string MJVRES_OP { get; set; }
        public string MVTTAI_MV { get; set; }
        public string NOQUAI_MV { get; set; }
        public string NOTOUR_PL { get; set; }
        /// <summary>
        /// NUMMVT_MV is a string here, and the same name and type appear in mvtaff, mvtana, mvtcom,
        /// mvtfrt, mvtlcc, mvtlig, mvtlot, mvtmod, mvtope, mobcit, invcuvd, invstkpo and evenfut.
        /// </summary>
        public string NUMMVT_MV { get; set; }
        /// <summary>
        /// NUMMVT_VV differs from NUMMVT_MV only in its suffix. Both are strings, so swapping one
        /// for the other compiles without any warning.
        /// </summary>
        public string NUMMVT_VV { get; set; }
        public string OBSERV_MV { get; set; }
        public string PAFEDT_MV { get; set; }
        public double PDSTOT_MV { get; set; }
        public string PLCMAJ_MV { get; set; }
        public string PREGRP_MV { get; set; }
        public string SANALY_MV { get; set; }
        public string SANAMC_MV { get; set; }
        public string SCHOIX_MV { get; set; }
        public string SCOMPO_MV { get; set; }
        public string SCUVES_MV { get; set; }
        public string STATOT_MV { get; set; }
        public string TYPMVT_MV { get; set; }
        public string TYPNUM_MV { get; set; }
        public string VALIDE_MV { get; set; }
        public string VCOURR_MV { get; set; }
        /// <summary>
        /// VOLUME_MV is the third double and, like the other two, defaults to zero.
        /// </summary>
        public double VOLUME_MV { get; set; }
    }
}
