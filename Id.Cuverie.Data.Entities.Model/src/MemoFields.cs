/*
 * Holds two field-name strings whose values match their identifiers exactly.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class MemoFields
{
    public static readonly string NUMMVT_ME = "NUMMVT_ME";
    public static readonly string TYPMEM_ME = "TYPMEM_ME";
}
