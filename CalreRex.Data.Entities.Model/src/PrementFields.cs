/*
 * Names the prement columns in twenty-six static readonly strings, each equal to its field name,
 * with NUMENR_XX first and the rest sorted ordinally. Because the fields are not const, dependent
 * code picks up a changed value without being recompiled.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of prement, as written.
/// </summary>
public static class PrementFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ARFDEC_RE = "ARFDEC_RE";
    /// <summary>
    /// CODMOD_MF matches PrubriqFields and PtieidtFields, and CODMRG_MR matches PmodregFields.
    /// CODMOD_MF is not the CODMOP_MF of PmodregFields.
    /// </summary>
    public static readonly string CODMOD_MF = "CODMOD_MF";
    public static readonly string CODMRG_MR = "CODMRG_MR";
    public static readonly string CODPRB_PB = "CODPRB_PB";
    /// <summary>
    /// CODSOC_SO is shared with PmvtentFields, PsurfacFields, PsurfcuFields and PtieidtFields.
    /// </summary>
    public static readonly string CODSOC_SO = "CODSOC_SO";
    public static readonly string CODTYP_TC = "CODTYP_TC";
    public static readonly string CPTSOC_BQ = "CPTSOC_BQ";
    public static readonly string DATBUT_RE = "DATBUT_RE";
    public static readonly string DATDEB_RE = "DATDEB_RE";
    public static readonly string DATREM_RE = "DATREM_RE";
    public static readonly string DATVAL_RE = "DATVAL_RE";
    public static readonly string ETATRM_RE = "ETATRM_RE";
    public static readonly string EXTFIC_RE = "EXTFIC_RE";
    public static readonly string IDTREM_RE = "IDTREM_RE";
    /// <summary>
    /// LIBEDT_RE and the later TYPEAV_RE end in _RE, so they differ from the LIBEDT_RU and
    /// TYPEAV_RU of PrubriqFields.
    /// </summary>
    public static readonly string LIBEDT_RE = "LIBEDT_RE";
    public static readonly string LIBREM_RE = "LIBREM_RE";
    public static readonly string MTSEPA_RE = "MTSEPA_RE";
    public static readonly string NOMFIC_RE = "NOMFIC_RE";
    public static readonly string NUMDOC_RE = "NUMDOC_RE";
    public static readonly string PFXFIC_RE = "PFXFIC_RE";
    public static readonly string QCREAT_XX = "QCREAT_XX";
    public static readonly string QMODIF_XX = "QMODIF_XX";
    public static readonly string REMBNQ_RE = "REMBNQ_RE";
    public static readonly string TIEACH_RE = "TIEACH_RE";
    public static readonly string TYPEAV_RE = "TYPEAV_RE";
}
