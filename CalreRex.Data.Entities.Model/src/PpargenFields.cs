namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Column names of ppargen, as written.
/// </summary>
public static class PpargenFields
{
    public static readonly string NUMENR_XX = "NUMENR_XX";
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    public static readonly string CODPAR_PG = "CODPAR_PG";
    public static readonly string CODUTI_UT = "CODUTI_UT";
    public static readonly string VALEUR_PG = "VALEUR_PG";
}
