using CalreRex.Info.Model.Stocks;
using Id.Service.Base;

namespace CalreRex.Info.Service.Stocks
{
    /// <summary>
    /// Service de gestion des lots de stocks
    /// </summary>
    public interface IStockBatchServices : IService
    {
        /// <summary>
        /// Interroge les lots de stocks.
        /// </summary>
        /// <returns>Les lots de stocks.</returns>
        Task<IList<StockBatchInfo>> GetAll();

        /// <summary>
        /// Interroge un lot de stock.  
        /// </summary>
        /// <param name="id">L'identifiant du lot de stock.</param>
        /// <returns>Le lot de stock.</returns>
        Task<StockBatchInfo?> Get(string id);

        /// <summary>
        /// Créé un lot de stock.  
        /// </summary>
        /// <param name="batch">Les informations du lot de stock.</param>
        /// <returns>Le lot de stock créé.</returns>
        Task<StockBatchInfo> Create(StockBatchInfo batch);

        /// <summary>
        /// Met à jour un lot de stock.
        /// </summary>
        /// <param name="code">L'indentifiant du lot de stock à modifier.</param>
        /// <param name="batch">Les informations à mettre à jour.</param>
        Task Update(string code, StockBatchInfo batch);

        /// <summary>
        /// Supprime un lot de stock.
        /// </summary>
        /// <param name="code">L'identifiant du lot de stock à supprimer.</param>
        Task Delete(string code);
    }
}
