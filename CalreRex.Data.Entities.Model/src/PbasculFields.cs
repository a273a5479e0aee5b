/*
 * Holds each pbascul column name as a string equal to its field name, including CODCEN_CN, the
 * same value papport exposes.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pbascul, as written.
/// </summary>
public static class PbasculFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ACTIVE_XX = "ACTIVE_XX";
    public static readonly string CODBSC_BC = "CODBSC_BC";
    public static readonly string CODCEN_CN = "CODCEN_CN";
    public static readonly string CODDVC_DS = "CODDVC_DS";
    public static readonly string CODSPD_SP = "CODSPD_SP";
    public static readonly string LIBBSC_BC = "LIBBSC_BC";
    /// <summary>
    /// LIBRED_BC differs in suffix from LIBRED_AP and LIBRED_AR in sibling classes, so the three
    /// are distinct strings and cannot stand in for one another.
    /// </summary>
    public static readonly string LIBRED_BC = "LIBRED_BC";
    public static readonly string ORDRES_XX = "ORDRES_XX";
    public static readonly string QCREAT_XX = "QCREAT_XX";
    public static readonly string QMODIF_XX = "QMODIF_XX";
    public static readonly string SCNPAL_BC = "SCNPAL_BC";
    public static readonly string TRANSF_BC = "TRANSF_BC";
}
