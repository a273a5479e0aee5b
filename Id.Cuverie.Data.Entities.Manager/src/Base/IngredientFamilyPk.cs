/*
 * Tabled key whose predicate is restricted to the FAMING kind.
 */
namespace Id.Cuverie.Data.Entities.Manager.Base
{
    public class IngredientFamilyPk : AbstractTabficPk
    {
        public IngredientFamilyPk() : base("FAMING")
        {
        }
    }
}
