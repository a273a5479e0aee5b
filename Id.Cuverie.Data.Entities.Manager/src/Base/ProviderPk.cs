/*
 * Tabled key whose predicate is restricted to the FOURNI kind.
 */
namespace Id.Cuverie.Data.Entities.Manager.Base
{
    public class ProviderPk : AbstractTabficPk
    {
        public ProviderPk() : base("FOURNI")
        {
        }
    }
}
