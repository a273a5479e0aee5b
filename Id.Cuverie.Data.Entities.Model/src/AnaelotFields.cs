/*
 * Column name of anaelot; NUMLOT_AL alone is that table's unique key.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class AnaelotFields
{
    public static readonly string NUMLOT_AL = "NUMLOT_AL";
}
