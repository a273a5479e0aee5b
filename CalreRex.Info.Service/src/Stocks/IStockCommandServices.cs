using CalreRex.Info.Model.Stocks.Command;
using Id.Service.Base;

namespace CalreRex.Info.Service.Stocks
{
    /// <summary>
    /// Service de gestion des commandes de produit
    /// </summary>
    public interface IStockCommandServices : IService
    {
        /// <summary>
        /// Interroge les commandes.
        /// </summary>
        /// <param name="company">Société visée.</param>
        /// <param name="third">Optionnel, le tiers visé.</param>
        /// <param name="withDetails">Indique si on souhaite les détails de commande.</param>
        /// <returns>Les commandes de produits.</returns>
        Task<IList<StockCommandInfo>> GetAll(string company, string? third = null, bool withDetails = false);

        /// <summary>
        /// Interroge une commande.
        /// </summary>
        /// <param name="identifier">Identifiant de commande.</param>
        /// <param name="withDetails">Indique si on souhaite les détails de commande.</param>
        /// <returns>La commande correspondant à l'identifiant passé en paramètre.</returns>
        Task<StockCommandInfo?> Get(string identifier, bool withDetails = false);

        /// <summary>
        /// Requête les commandes.
        /// </summary>
        /// <param name="model">Modèle d'interrogation.</param>
        /// <returns>Les commandes correspondant au Modèle de requête.</returns>
        Task<IList<StockCommandInfo>> Find(FindStockCommandModel model);

        /// <summary>
        /// Crée une commande de produits de stock.
        /// </summary>
        /// <param name="model">Modèle de création.</param>
        /// <returns>Identifiant de commande.</returns>
        Task<string> Create(StockCommandSubmitModel model);

        /// <summary>
        /// Met à jour les informations de commande. Permet d'ajouter, modifier ou supprimer le contenu de la commande.
        /// </summary>
        /// <param name="id">Identifiant de la commande.</param>
        /// <param name="model">Modèle de mise à jour.</param>
        /// <returns>Identifiant de commande mis à jour.</returns>
        Task<string> Update(string id, StockCommandSubmitModel model);

        /// <summary>
        /// Supprime une commande de produits de stock.
        /// </summary>
        /// <param name="id">Identifiant de commande.</param>
        Task Delete(string id);
    }
}
