/*
 * Gives the pmodreg column names as strings equal to their field names, NUMENR_XX first, then the
 * rest sorted ordinally.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pmodreg, as written.
/// </summary>
public static class PmodregFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    /// <summary>
    /// ACTIVE_XX, ORDRES_XX, QCREAT_XX and QMODIF_XX carry the same text as the fields of those
    /// names in PntqualFields, PprorecFields, PrubriqFields and other classes here.
    /// </summary>
    public static readonly string ACTIVE_XX = "ACTIVE_XX";
    public static readonly string CODETA_EE = "CODETA_EE";
    /// <summary>
    /// CODMOP_MF differs by one letter from the CODMOD_MF of PrementFields, whereas CODMRG_MR, just
    /// below, matches PrementFields.CODMRG_MR exactly.
    /// </summary>
    public static readonly string CODMOP_MF = "CODMOP_MF";
    public static readonly string CODMRG_MR = "CODMRG_MR";
    public static readonly string EDTLET_MR = "EDTLET_MR";
    public static readonly string EDTRIB_MR = "EDTRIB_MR";
    public static readonly string EDTRSO_MR = "EDTRSO_MR";
    public static readonly string GSTCMP_MR = "GSTCMP_MR";
    public static readonly string LIBECH_MR = "LIBECH_MR";
    public static readonly string LIBMRG_MR = "LIBMRG_MR";
    public static readonly string LIBRED_MR = "LIBRED_MR";
    public static readonly string ORDRES_XX = "ORDRES_XX";
    public static readonly string QCREAT_XX = "QCREAT_XX";
    public static readonly string QMODIF_XX = "QMODIF_XX";
    public static readonly string TRFECR_MR = "TRFECR_MR";
    public static readonly string TYPEFF_MR = "TYPEFF_MR";
    public static readonly string TYPMRG_MR = "TYPMRG_MR";
}
