/*
 * Supplies the pbprapp column names as public static readonly strings that repeat their own
 * identifiers, NUMENR_XX first and the rest alphabetical. Names such as NUMENR_XX, ANNEEV_XX and
 * CNTPES_XX also appear in other field classes here. Each of those is its own separate field, so
 * renaming one copy leaves the others untouched.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pbprapp, as written.
/// </summary>
public static class PbprappFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    public static readonly string CNTPES_XX = "CNTPES_XX";
    public static readonly string CODCEP_CE = "CODCEP_CE";
    public static readonly string CODEQU_EQ = "CODEQU_EQ";
    public static readonly string COMETQ_BP = "COMETQ_BP";
    public static readonly string DATCTT_BP = "DATCTT_BP";
    public static readonly string HEUCTT_BP = "HEUCTT_BP";
    public static readonly string IDTAPP_BP = "IDTAPP_BP";
    public static readonly string IDTPAL_MP = "IDTPAL_MP";
    public static readonly string LIGTMP_BP = "LIGTMP_BP";
    public static readonly string NBRCAI_BP = "NBRCAI_BP";
    public static readonly string NBRPAL_BP = "NBRPAL_BP";
    public static readonly string NUMCHR_BP = "NUMCHR_BP";
    public static readonly string NUMERO_BP = "NUMERO_BP";
    public static readonly string NUMLIG_BP = "NUMLIG_BP";
    public static readonly string NUMPAL_BP = "NUMPAL_BP";
    public static readonly string NUMSAI_BP = "NUMSAI_BP";
    /// <summary>
    /// PDSATR_BP, PDSBRT_BP and PDSNET_BP share a stem and differ in three letters; nothing in the
    /// type keeps them apart, so a wrong pick still compiles.
    /// </summary>
    public static readonly string PDSATR_BP = "PDSATR_BP";
    public static readonly string PDSBRT_BP = "PDSBRT_BP";
    public static readonly string PDSNET_BP = "PDSNET_BP";
    public static readonly string SRFCID_BP = "SRFCID_BP";
    public static readonly string SRFCTI_BP = "SRFCTI_BP";
    /// <summary>
    /// The six TRC names sit in a block only because they sort together; their position here is set
    /// by that alphabetical order alone.
    /// </summary>
    public static readonly string TRCDAT_BP = "TRCDAT_BP";
    public static readonly string TRCHEU_BP = "TRCHEU_BP";
    public static readonly string TRCNSU_BP = "TRCNSU_BP";
    public static readonly string TRCOBS_BP = "TRCOBS_BP";
    public static readonly string TRCTYP_BP = "TRCTYP_BP";
    public static readonly string TRCUTI_BP = "TRCUTI_BP";
    public static readonly string TYPCAI_BP = "TYPCAI_BP";
    public static readonly string TYPPAL_BP = "TYPPAL_BP";
}
