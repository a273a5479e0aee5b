/*
 * Column names of critrm; ANNEEV_PL, CODTIE_TI and NOMARC_MC form its unique key, CCRITR_QC does
 * not.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class CritrmFields
{
    public static readonly string ANNEEV_PL = "ANNEEV_PL";
    public static readonly string CCRITR_QC = "CCRITR_QC";
    public static readonly string CODTIE_TI = "CODTIE_TI";
    public static readonly string NOMARC_MC = "NOMARC_MC";
}
