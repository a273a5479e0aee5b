/*
 * Keeps the pbpvent column names as static readonly strings equal to their identifiers, NUMENR_XX
 * first and the others alphabetically. Because they are fields rather than constants, each access
 * reads the value at run time. For the same reason, the names cannot appear where C# demands a
 * compile-time constant.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pbpvent, as written.
/// </summary>
public static class PbpventFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    public static readonly string CNTPES_XX = "CNTPES_XX";
    public static readonly string CODAPP_AP = "CODAPP_AP";
    public static readonly string CODDEN_DM = "CODDEN_DM";
    public static readonly string CODRGL_RL = "CODRGL_RL";
    public static readonly string CODTIE_TI = "CODTIE_TI";
    public static readonly string DESTIN_XX = "DESTIN_XX";
    /// <summary>
    /// IDENTP_SU ends in _SU while its neighbour IDTAPP_BP ends in _BP; the whole text, ending
    /// included, is the value callers get.
    /// </summary>
    public static readonly string IDENTP_SU = "IDENTP_SU";
    public static readonly string IDTAPP_BP = "IDTAPP_BP";
    public static readonly string LOTPES_BP = "LOTPES_BP";
    public static readonly string NBRCAI_BP = "NBRCAI_BP";
    public static readonly string NOMARC_MA = "NOMARC_MA";
    public static readonly string NUMERO_BP = "NUMERO_BP";
    public static readonly string NUMLIG_BP = "NUMLIG_BP";
    public static readonly string NUMPAL_BP = "NUMPAL_BP";
    /// <summary>
    /// The six ORG names are grouped only by the sort; ORGBON_BP and ORGBSC_BP differ by two
    /// letters, so a slip between them is easy and compiles.
    /// </summary>
    public static readonly string ORGBON_BP = "ORGBON_BP";
    public static readonly string ORGBSC_BP = "ORGBSC_BP";
    public static readonly string ORGCNT_BP = "ORGCNT_BP";
    public static readonly string ORGLOT_BP = "ORGLOT_BP";
    public static readonly string ORGNSA_BP = "ORGNSA_BP";
    public static readonly string ORGUTI_BP = "ORGUTI_BP";
    public static readonly string PDSNET_BP = "PDSNET_BP";
    public static readonly string TRCNSU_BP = "TRCNSU_BP";
    public static readonly string TYPLIV_BP = "TYPLIV_BP";
    public static readonly string TYPVTL_BP = "TYPVTL_BP";
}
