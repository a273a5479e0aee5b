/*
 * Exposes the seven pcompro column names as static readonly strings matching their identifiers.
 * Apart from NUMENR_XX and ANNEEV_XX, every name is a COD code, listed alphabetically.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pcompro, as written.
/// </summary>
public static class PcomproFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    public static readonly string CODCEP_CE = "CODCEP_CE";
    public static readonly string CODCOM_CO = "CODCOM_CO";
    public static readonly string CODDAP_DC = "CODDAP_DC";
    public static readonly string CODDEN_DM = "CODDEN_DM";
    public static readonly string CODRGC_RC = "CODRGC_RC";
}
