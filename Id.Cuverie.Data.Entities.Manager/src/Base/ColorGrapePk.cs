/*
 * Tabled key whose predicate is restricted to the COULEU kind.
 */
namespace Id.Cuverie.Data.Entities.Manager.Base
{
    public class ColorGrapePk : AbstractTabficPk
    {
        public ColorGrapePk() : base("COULEU")
        {
        }
    }
}
