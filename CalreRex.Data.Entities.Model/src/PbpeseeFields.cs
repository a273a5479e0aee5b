/*
 * Gathers the pbpesee column names as public static readonly strings, each holding the exact text
 * of its own identifier, so callers can name a column without typing a literal. As readonly fields
 * rather than constants, they are read at run time. A changed value therefore reaches callers
 * without rebuilding them, but the names cannot serve as switch case labels or attribute
 * arguments. NUMENR_XX comes first and the rest follow in alphabetical order.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pbpesee, as written.
/// </summary>
public static class PbpeseeFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    public static readonly string CNTPES_XX = "CNTPES_XX";
    public static readonly string CODBSC_BC = "CODBSC_BC";
    public static readonly string CODSOC_SO = "CODSOC_SO";
    public static readonly string CODUTI_UT = "CODUTI_UT";
    public static readonly string CODVEH_VH = "CODVEH_VH";
    public static readonly string CPTLIV_BP = "CPTLIV_BP";
    public static readonly string CPTPES_BP = "CPTPES_BP";
    public static readonly string DATBON_BP = "DATBON_BP";
    public static readonly string DATPES_BP = "DATPES_BP";
    public static readonly string HEUBON_BP = "HEUBON_BP";
    public static readonly string HEUPES_BP = "HEUPES_BP";
    public static readonly string LIVREU_XX = "LIVREU_XX";
    public static readonly string NBRCAI_BP = "NBRCAI_BP";
    public static readonly string NUMERO_BP = "NUMERO_BP";
    public static readonly string NUMREF_BP = "NUMREF_BP";
    public static readonly string NUMVEH_BP = "NUMVEH_BP";
    /// <summary>
    /// OBSBP1_XX and OBSBP2_XX differ only by their digit, so picking the wrong one still compiles
    /// and yields the other column's text.
    /// </summary>
    public static readonly string OBSBP1_XX = "OBSBP1_XX";
    public static readonly string OBSBP2_XX = "OBSBP2_XX";
    /// <summary>
    /// PART01_BP to PART05_BP are five separate fields with no indexed form, so code that needs all
    /// five must name each one.
    /// </summary>
    public static readonly string PART01_BP = "PART01_BP";
    public static readonly string PART02_BP = "PART02_BP";
    public static readonly string PART03_BP = "PART03_BP";
    public static readonly string PART04_BP = "PART04_BP";
    public static readonly string PART05_BP = "PART05_BP";
    public static readonly string PDSNET_BP = "PDSNET_BP";
    public static readonly string QCREAT_XX = "QCREAT_XX";
    public static readonly string QMODIF_XX = "QMODIF_XX";
    public static readonly string TRCDAT_BP = "TRCDAT_BP";
    public static readonly string TRCHEU_BP = "TRCHEU_BP";
    public static readonly string TRCOBS_BP = "TRCOBS_BP";
    public static readonly string TRCUTI_BP = "TRCUTI_BP";
}
