/*
 * Tabled key whose predicate is restricted to the MACTIV kind.
 */
namespace Id.Cuverie.Data.Entities.Manager.Base
{
    public class ActiveIngredientPk : AbstractTabficPk
    {
        public ActiveIngredientPk() : base("MACTIV")
        {
        }
    }
}
