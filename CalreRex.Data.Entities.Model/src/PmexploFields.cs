/*
 * Lists the pmexplo column names with NUMENR_XX first and the rest in ordinal alphabetical order.
 * The fields are static readonly rather than const, so callers read each value at run time instead
 * of compiling it in, and none can serve as a switch case label or an attribute argument.
 */
namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of pmexplo, as written.
/// </summary>
public static class PmexploFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ACTIVE_XX = "ACTIVE_XX";
    /// <summary>
    /// CODFVA_FV, CODMEX_MX, DRCODE_MX and TYPLIG_MX hold the same strings as the fields of the
    /// same name in PsurfacFields.
    /// </summary>
    public static readonly string CODFVA_FV = "CODFVA_FV";
    public static readonly string CODMEX_MX = "CODMEX_MX";
    public static readonly string DRCARR_MX = "DRCARR_MX";
    public static readonly string DRCODE_MX = "DRCODE_MX";
    public static readonly string LIBMEX_MX = "LIBMEX_MX";
    public static readonly string LIDRED_MX = "LIDRED_MX";
    public static readonly string LIVDVD_MX = "LIVDVD_MX";
    public static readonly string LIVDVS_MX = "LIVDVS_MX";
    public static readonly string LIVPRC_MX = "LIVPRC_MX";
    public static readonly string ORDRES_XX = "ORDRES_XX";
    public static readonly string PTGCOD_MX = "PTGCOD_MX";
    public static readonly string PTGDVD_MX = "PTGDVD_MX";
    public static readonly string PTGDVS_MX = "PTGDVS_MX";
    public static readonly string PTGPRC_MX = "PTGPRC_MX";
    public static readonly string TYPLIG_MX = "TYPLIG_MX";
    public static readonly string TYPPTG_MX = "TYPPTG_MX";
}
