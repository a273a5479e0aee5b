/*
 * Tabled key whose predicate is restricted to the INVOBS kind.
 */
namespace Id.Cuverie.Data.Entities.Manager.Base
{
    public class InventoryObservationPk : AbstractTabficPk
    {
        public InventoryObservationPk() : base("INVOBS")
        {
        }
    }
}
