/*
 * Column name of citabaq; CODCIT_CI leads its three-column unique key.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class CitabaqFields
{
    public static readonly string CODCIT_CI = "CODCIT_CI";
}
