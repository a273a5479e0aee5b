/*
 * Names the ptiersa columns as static readonly strings equal to their field names, with NUMENR_XX
 * first and the rest in ordinal alphabetical order.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of ptiersa, as written.
/// </summary>
public static class PtiersaFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ACTIVE_XX = "ACTIVE_XX";
    /// <summary>
    /// ADRES1_XX to ADRES3_XX form a numbered run of three.
    /// </summary>
    public static readonly string ADRES1_XX = "ADRES1_XX";
    public static readonly string ADRES2_XX = "ADRES2_XX";
    public static readonly string ADRES3_XX = "ADRES3_XX";
    /// <summary>
    /// CIVILE_XX, EMAIL1_XX, TELECO_XX, TELEP1_XX, TELEP2_XX, TELPOR_XX and CODTIE_TI are the same
    /// strings as in PtierscFields.
    /// </summary>
    public static readonly string CIVILE_XX = "CIVILE_XX";
    public static readonly string CODPAY_PY = "CODPAY_PY";
    public static readonly string CODPOS_XX = "CODPOS_XX";
    public static readonly string CODTIE_TI = "CODTIE_TI";
    public static readonly string EMAIL1_XX = "EMAIL1_XX";
    /// <summary>
    /// NOMTIE_TI, NUMADR_TI and TYPADR_TI carry the _TI suffix of CODTIE_TI, and TYPADR_TI is not
    /// the TYPTIE_TI of PtieidtFields.
    /// </summary>
    public static readonly string NOMTIE_TI = "NOMTIE_TI";
    public static readonly string NUMADR_TI = "NUMADR_TI";
    public static readonly string NVILLE_XX = "NVILLE_XX";
    public static readonly string ORDRES_XX = "ORDRES_XX";
    public static readonly string QCREAT_XX = "QCREAT_XX";
    public static readonly string QMODIF_XX = "QMODIF_XX";
    public static readonly string TELECO_XX = "TELECO_XX";
    public static readonly string TELEP1_XX = "TELEP1_XX";
    public static readonly string TELEP2_XX = "TELEP2_XX";
    public static readonly string TELPOR_XX = "TELPOR_XX";
    public static readonly string TYPADR_TI = "TYPADR_TI";
}
