using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.OenologicalProduct
{
    /// <summary>
    /// Manager for oenological product batch rows.
    /// </summary>
    public interface IOenologicalProductManager : IManager<prolot, uint>
    {
        /// <summary>
        /// Get all oenological product with quantity for forecasted and confirmed to generate execute movements
        /// </summary>
        Task<IList<OenologicalProductQuantity>> GetProductsWithQuantities(ILanteNiaDal dal, string? dateDebut = null);
    }
}
