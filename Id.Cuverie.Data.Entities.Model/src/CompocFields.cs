/*
 * Column names of compoc as strings; the table is keyed only by NUMENR_XX.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class CompocFields
{
    public static readonly string CODPRO_PR = "CODPRO_PR";
    public static readonly string CODREV_RV = "CODREV_RV";
}
