/*
 * Holds one field-name string; CODRVD_RV differs by one letter from the common CODREV_RV.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class RevendFields
{
    public static readonly string CODRVD_RV = "CODRVD_RV";
}
