/*
 * Filter values for a composition lookup: a type, a product, a list of tanks and an optional
 * minimum percentage.
 */
namespace Id.Cuverie.Data.Entities.Manager.Composition;

using System.Collections.Generic;

public class CompositionCriteria
{
    public string CompoType { get; set; }
    public string Product { get; set; }
    public IList<string> Tanks { get; set; }
    public double? MininumPourcent { get; set; }
}
