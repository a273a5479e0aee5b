/*
 * Column names of compoe as strings; the table's only key is NUMENR_XX.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class CompoeFields
{
    public static readonly string CODPRO_CN = "CODPRO_CN";
    public static readonly string CODPRO_PR = "CODPRO_PR";
}
