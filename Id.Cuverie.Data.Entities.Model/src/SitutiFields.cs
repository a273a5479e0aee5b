/*
 * Holds one field-name string, CODUTI_UT, which has the same text in ProlotFields.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class SitutiFields
{
    public static readonly string CODUTI_UT = "CODUTI_UT";
}
