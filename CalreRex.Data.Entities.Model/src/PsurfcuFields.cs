/*
 * Names the psurfcu columns, each equal to its field name, with NUMENR_XX first and the rest
 * alphabetical. COD001_TS and COD002_TS come before CODSOC_SO because digits sort before letters.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of psurfcu, as written.
/// </summary>
public static class PsurfcuFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    public static readonly string COD001_TS = "COD001_TS";
    public static readonly string COD002_TS = "COD002_TS";
    /// <summary>
    /// CODSOC_SO and CODTIE_TI match the fields of the same name in PsurfacFields.
    /// </summary>
    public static readonly string CODSOC_SO = "CODSOC_SO";
    public static readonly string CODTIE_TI = "CODTIE_TI";
    public static readonly string NPPESE_SU = "NPPESE_SU";
    public static readonly string SURFAC_EN = "SURFAC_EN";
    public static readonly string SURFCO_SU = "SURFCO_SU";
    public static readonly string SURFEX_SU = "SURFEX_SU";
    public static readonly string SURFTT_SU = "SURFTT_SU";
    public static readonly string TYPCUM_TS = "TYPCUM_TS";
}
