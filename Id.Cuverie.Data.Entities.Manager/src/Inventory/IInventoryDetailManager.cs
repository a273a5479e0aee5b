using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Inventory
{
    /// <summary>
    /// Manager contract for the "invcuvd" rows.
    /// </summary>
    public interface IInventoryDetailManager : IManager<invcuvd, uint>
    {
    }
}
