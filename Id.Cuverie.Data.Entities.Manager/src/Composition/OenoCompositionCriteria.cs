/*
 * Filter values naming a composition type, a product, an OenoProduct and a single tank.
 */
namespace Id.Cuverie.Data.Entities.Manager.Composition;

public class OenoCompositionCriteria
{
    public string CompoType { get; set; }
    public string Product { get; set; }
    public string OenoProduct { get; set; }
    public string Tank { get; set; }
}
