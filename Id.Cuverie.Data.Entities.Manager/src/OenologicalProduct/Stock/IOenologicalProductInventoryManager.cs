using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.OenologicalProduct.Stock
{
    /// <summary>
    /// Manager contract for the "invstkpo" rows.
    /// </summary>
    public interface IOenologicalProductInventoryManager : IManager<invstkpo, uint>
    {
    }
}
