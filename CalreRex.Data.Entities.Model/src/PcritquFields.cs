/*
 * Provides the pcritqu column names as static readonly strings equal to their identifiers,
 * NUMENR_XX first and the rest in alphabetical order. As fields rather than constants, they are
 * fetched at run time, so they cannot be used as switch case labels.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pcritqu, as written.
/// </summary>
public static class PcritquFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ACTIVE_XX = "ACTIVE_XX";
    public static readonly string CODCRQ_CQ = "CODCRQ_CQ";
    public static readonly string INICHG_CQ = "INICHG_CQ";
    public static readonly string LIBCRQ_CQ = "LIBCRQ_CQ";
    public static readonly string LIBRED_CQ = "LIBRED_CQ";
    public static readonly string LONDEC_CQ = "LONDEC_CQ";
    public static readonly string LONENT_CQ = "LONENT_CQ";
    public static readonly string MCUOBL_CQ = "MCUOBL_CQ";
    public static readonly string MCUSAI_CQ = "MCUSAI_CQ";
    public static readonly string ORDRES_XX = "ORDRES_XX";
    public static readonly string ORDTAB_XX = "ORDTAB_XX";
    public static readonly string PRFMCU_CQ = "PRFMCU_CQ";
    public static readonly string QCREAT_XX = "QCREAT_XX";
    public static readonly string QMODIF_XX = "QMODIF_XX";
    public static readonly string TYPDON_CQ = "TYPDON_CQ";
    public static readonly string VALBLQ_CQ = "VALBLQ_CQ";
    /// <summary>
    /// VALBLQ_CQ, VALMAX_CQ and VALMIN_CQ sort as BLQ, MAX, MIN, so MAX comes before MIN here; the
    /// order is alphabetical, not paired.
    /// </summary>
    public static readonly string VALMAX_CQ = "VALMAX_CQ";
    public static readonly string VALMIN_CQ = "VALMIN_CQ";
}
