/*
 * Tabled key whose predicate is restricted to the COULPR kind.
 */
namespace Id.Cuverie.Data.Entities.Manager.Base
{
    public class ColorProductPk : AbstractTabficPk
    {
        public ColorProductPk() : base("COULPR")
        {
        }
    }
}
