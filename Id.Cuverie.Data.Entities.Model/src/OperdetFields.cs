/*
 * Holds two field-name strings; CODOPE_OP also appears in OperentFields and MvtligFields.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class OperdetFields
{
    public static readonly string CODOPE_OP = "CODOPE_OP";
    public static readonly string TYPDET_OD = "TYPDET_OD";
}
