/*
 * Bundles a filter set and a CapitalStateOrder into one options object.
 */
namespace CalreRex.Data.Entities.Manager.CapitalShare;

public class CapitalStateOptions
{
    public CapitalStateFilters Filters { get; set; }

    public CapitalStateOrder Order { get; set; }
}
