using Id.Service.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Base
{
    /// <summary>
    /// Gestion des favoris.
    /// </summary>
    public interface IFavoriteDataServices : IService
    {
        /// <summary>
        /// Récupère la liste des favoris selon le type de favoris.
        /// </summary>
        /// <param name="type">Type des favoris.</param>
        /// <returns>Liste des favoris.</returns>
        Task<IList<string>> GetFavoritesData(string type);

        /// <summary>
        /// Ajoute un favoris à la liste.
        /// </summary>
        /// <param name="type">Type des favoris.</param>
        /// <param name="data">Favoris.</param>
        /// <returns></returns>
        Task AddFavoritesData(string type, IList<string> data);

        /// <summary>
        /// Définit la liste des favoris pour un type.
        /// </summary>
        /// <param name="type">Type de favoris.</param>
        /// <param name="data">Liste de favoris.</param>
        /// <returns></returns>
        Task SetFavoritesData(string type, IList<string> data);

        /// <summary>
        /// Supprie un favoris ou l'intégralité de la liste de favoris.
        /// </summary>
        /// <param name="type">Type de favoris.</param>
        /// <param name="data">Favoris à supprimer. Tous les favoris si non spécifié.</param>
        /// <returns></returns>
        Task DeleteFavoritesData(string type, string data = null);
    }
}
