/*
 * Plain mutable row of codes, flags, text slots, two doubles and two DateOnly values, with no
 * logic of its own. Nullable annotations are disabled, so every string may hold null without
 * warnings, and each value-type property starts at its default (false, 0, 0.0 or the minimum
 * DateOnly) until set. The class is partial, so another file can add members to it.
 */
#nullable disable

namespace CalreRex.Data.Entities.Model
{
    public partial class prubriq
    {
        /// <summary>
        /// Unsigned, so it never holds a negative value; the same uint NUMENR_XX property opens
        /// every class in this model.
        /// </summary>
        public uint NUMENR_XX { get; set; }
        public bool ACTIVE_XX { get; set; }
        public string ANNEEV_XX { get; set; }
        public bool CALTVA_RU { get; set; }
        public string CODCAR_RC { get; set; }
        public string CODECH_EC { get; set; }
        public string CODMOD_MF { get; set; }
        public string CODRGP_RF { get; set; }
        public string CODRUB_RU { get; set; }
        public string CODTAX_TX { get; set; }
        public string CODTVA_TV { get; set; }
        public string CODUNI_UC { get; set; }
        public bool DAPGST_RU { get; set; }
        /// <summary>
        /// Not nullable, so an unset value reads as the minimum DateOnly rather than null, and
        /// callers cannot use null to mean no bound.
        /// </summary>
        public DateOnly DEBVAL_RU { get; set; }
        /// <summary>
        /// Seven DTL* bools follow, and seven FLC* strings below carry the same three-letter
        /// middles (APP, ART, CEP, COM, DST, GLA, PRO); nothing here ties each pair together.
        /// </summary>
        public bool DTLAPP_RU { get; set; }
        public bool DTLART_RU { get; set; }
        public bool DTLCEP_RU { get; set; }
        public bool DTLCOM_RU { get; set; }
        public bool DTLDST_RU { get; set; }
        public bool DTLGLA_RU { get; set; }
        public bool DTLPRO_RU { get; set; }
        public bool EDTANN_RU { get; set; }
        public bool EDTAVT_RU { get; set; }
        public string FCPMHT_RU { get; set; }
        public string FCPTVA_RU { get; set; }
        public DateOnly FINVAL_RU { get; set; }
        public string FLCAPP_RU { get; set; }
        public string FLCART_RU { get; set; }
        public string FLCCEP_RU { get; set; }
        public string FLCCOM_RU { get; set; }
        public string FLCDST_RU { get; set; }
        public string FLCGLA_RU { get; set; }
        public string FLCPRO_RU { get; set; }
        public string GENLIG_XX { get; set; }
        public string LIBEDT_RU { get; set; }
        public string LIBRED_RU { get; set; }
        public string LIBRUB_RU { get; set; }
        public string MNTENT_RU { get; set; }
        public string MNTFIN_RU { get; set; }
        public string MODCAL_RU { get; set; }
        public string NATOPE_RU { get; set; }
        /// <summary>
        /// Unsigned ordering number, also present on several other classes here.
        /// </summary>
        public uint ORDRES_XX { get; set; }
        public string ORGCEP_RU { get; set; }
        public string ORGCOM_RU { get; set; }
        public string ORGPRO_RU { get; set; }
        public string ORGPSU_RU { get; set; }
        /// <summary>
        /// Five separate string slots PART01_RU to PART05_RU, each independent and null when unset.
        /// </summary>
        public string PART01_RU { get; set; }
        public string PART02_RU { get; set; }
        public string PART03_RU { get; set; }
        public string PART04_RU { get; set; }
        public string PART05_RU { get; set; }
        public string PRXANX_RU { get; set; }
        /// <summary>
        /// PRXFAC_RU and QTEFAC_RU are the only numeric values besides the uints, both double, so
        /// fractions are kept with binary floating-point rounding.
        /// </summary>
        public double PRXFAC_RU { get; set; }
        public string PRXGRL_RU { get; set; }
        public bool PRXORI_RU { get; set; }
        public string PRXTYP_RU { get; set; }
        public string QCREAT_XX { get; set; }
        public string QMODIF_XX { get; set; }
        public string QTEEDT_RU { get; set; }
        public double QTEFAC_RU { get; set; }
        public string QTETYP_RU { get; set; }
        public bool RUBAPP_RU { get; set; }
        public string TTIFAC_RU { get; set; }
        public string TYPCAL_RU { get; set; }
        public string TYPEAV_RU { get; set; }
        public string WDCODE_RU { get; set; }
    }
}
