/*
 * Tabled key whose predicate is restricted to the FLACON kind.
 */
namespace Id.Cuverie.Data.Entities.Manager.Base
{
    public class BottlingPk : AbstractTabficPk
    {
        public BottlingPk() : base("FLACON")
        {
        }
    }
}
