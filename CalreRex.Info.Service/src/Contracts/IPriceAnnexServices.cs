using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Info.Model.Facturation;
using Id.Service.Base;

namespace CalreRex.Info.Service.Contracts
{
    /// <summary>
    /// Gestion des prix annexes.
    /// </summary>
    public interface IPriceAnnexServices : IService
    {
        /// <summary>
        /// Récupère la liste de tous les prix anneses d'une capagne.
        /// </summary>
        /// <param name="annee">Année de la campagne.</param>
        /// <param name="details">True pour récupérer la liste des éléments de prix de la prestation.</param>
        /// <returns>Liste des prix annexes de la campagne.</returns>
        Task<IList<PriceAnnexInfo>> GetAll(string annee, bool details = false);

        /// <summary>
        /// Récupère un prix annexe d'une campagne donnée.
        /// </summary>
        /// <param name="annee">Année de la campagne.</param>
        /// <param name="id">Identifiant de la ligne de prix annexe.</param>
        /// <param name="details">True pour récupérer la liste des éléments de prix de la prestation.</param>
        /// <returns>Prix annexe.</returns>
        Task<PriceAnnexInfo> Get(string annee, string id, bool details = false);
    }
}
