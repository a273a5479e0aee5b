using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Inventory
{
    /// <summary>
    /// Manager contract for the "invcuve" rows.
    /// </summary>
    public interface IInventoryHeaderManager : IManager<invcuve, uint>
    {
    }
}
