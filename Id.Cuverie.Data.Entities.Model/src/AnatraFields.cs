/*
 * Column name of anatra, whose only declared key is NUMENR_XX.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class AnatraFields
{
    public static readonly string CODANA_AG = "CODANA_AG";
}
