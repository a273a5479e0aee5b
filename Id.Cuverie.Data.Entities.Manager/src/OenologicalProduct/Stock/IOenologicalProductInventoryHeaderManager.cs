using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.OenologicalProduct.Stock
{
    /// <summary>
    /// Manager contract for the "invstkpe" rows.
    /// </summary>
    public interface IOenologicalProductInventoryHeaderManager : IManager<invstkpe, uint>
    {
    }
}
