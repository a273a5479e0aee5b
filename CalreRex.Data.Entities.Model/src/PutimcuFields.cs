/*
 * Lists the fourteen column names of putimcu as static readonly strings whose values equal their
 * member names. Because they are readonly fields and not const, they are read at run time and
 * cannot be used as case labels or attribute arguments.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of putimcu, as written.
/// </summary>
public static class PutimcuFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string CENDEP_CU = "CENDEP_CU";
    public static readonly string CENPRS_CU = "CENPRS_CU";
    public static readonly string CODUTI_UT = "CODUTI_UT";
    public static readonly string CPTSRV_CU = "CPTSRV_CU";
    public static readonly string DEFEQU_CU = "DEFEQU_CU";
    public static readonly string DEFVEH_CU = "DEFVEH_CU";
    public static readonly string ECROPT_CU = "ECROPT_CU";
    public static readonly string IDTOPT_CU = "IDTOPT_CU";
    public static readonly string PROFIL_CU = "PROFIL_CU";
    public static readonly string SAIAVC_CU = "SAIAVC_CU";
    public static readonly string SECTEU_CU = "SECTEU_CU";
    public static readonly string TYPENV_CU = "TYPENV_CU";
    public static readonly string VISAVC_CU = "VISAVC_CU";
}
