/*
 * Holds the pmcuact column names as public static readonly strings equal to their identifiers,
 * NUMENR_XX first and the rest alphabetical. Being fields rather than constants, they are read at
 * run time and cannot appear in attribute arguments or case labels.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pmcuact, as written.
/// </summary>
public static class PmcuactFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    /// <summary>
    /// CENARR_MA and CENDEP_MA differ only in their last three stem letters. PmcupalFields has the
    /// same pair with _MP endings, and those are separate strings.
    /// </summary>
    public static readonly string CENARR_MA = "CENARR_MA";
    public static readonly string CENDEP_MA = "CENDEP_MA";
    public static readonly string CODCEP_CE = "CODCEP_CE";
    public static readonly string CODCOM_CO = "CODCOM_CO";
    public static readonly string CODDEN_DM = "CODDEN_DM";
    public static readonly string CODEQU_EQ = "CODEQU_EQ";
    public static readonly string CODNOT_NQ = "CODNOT_NQ";
    public static readonly string CODUTI_UT = "CODUTI_UT";
    public static readonly string CODVEH_VH = "CODVEH_VH";
    public static readonly string DATCUE_MA = "DATCUE_MA";
    public static readonly string DATHEU_MA = "DATHEU_MA";
    public static readonly string HORODA_MA = "HORODA_MA";
    public static readonly string IDTACT_MA = "IDTACT_MA";
    public static readonly string IDTLOT_ML = "IDTLOT_ML";
    public static readonly string IDTPAL_MP = "IDTPAL_MP";
    public static readonly string NBRCAI_MA = "NBRCAI_MA";
    public static readonly string NPARCL_MA = "NPARCL_MA";
    /// <summary>
    /// PART01_MA to PART05_MA are five separate fields with no indexed form.
    /// </summary>
    public static readonly string PART01_MA = "PART01_MA";
    public static readonly string PART02_MA = "PART02_MA";
    public static readonly string PART03_MA = "PART03_MA";
    public static readonly string PART04_MA = "PART04_MA";
    public static readonly string PART05_MA = "PART05_MA";
    public static readonly string TYPACT_MA = "TYPACT_MA";
}
