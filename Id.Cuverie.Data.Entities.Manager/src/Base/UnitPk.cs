/*
 * Tabled key whose predicate is restricted to the UNITES kind.
 */
namespace Id.Cuverie.Data.Entities.Manager.Base
{
    public class UnitPk : AbstractTabficPk
    {
        public UnitPk() : base("UNITES")
        {
        }
    }
}
