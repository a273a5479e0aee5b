/*
 * Tabled key whose predicate is restricted to the TYPPRO kind.
 */
namespace Id.Cuverie.Data.Entities.Manager.Base
{
    public class ProductTypePk : AbstractTabficPk
    {
        public ProductTypePk() : base("TYPPRO")
        {
        }
    }
}
