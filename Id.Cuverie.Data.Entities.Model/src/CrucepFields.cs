/*
 * Column names of crucep; neither is in its key, CODCRU_CR plus CODCEP_CE.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class CrucepFields
{
    public static readonly string CODFPR_FP = "CODFPR_FP";
    public static readonly string CODREV_RV = "CODREV_RV";
}
