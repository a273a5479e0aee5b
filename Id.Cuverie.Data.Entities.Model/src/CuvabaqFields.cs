/*
 * Column name of cuvabaq, whose only declared key is NUMENR_XX.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class CuvabaqFields
{
    public static readonly string CODCUV_CU = "CODCUV_CU";
}
