/*
 * Exposes a single field-name string equal to its identifier.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class PcritvaFields
{
    public static readonly string CODCRQ_CQ = "CODCRQ_CQ";
}
