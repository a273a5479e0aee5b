/*
 * Holds one field-name string, NUMMVT_MV, valued exactly as its identifier.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class MvtlccFields
{
    public static readonly string NUMMVT_MV = "NUMMVT_MV";
}
