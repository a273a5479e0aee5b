using CalreRex.Info.Model.Products;
using Id.Service.Base;

namespace CalreRex.Info.Service.Products
{
    /// <summary>
    /// Service de gestion des classements.
    /// </summary>
    public interface IRankingServices : IService
    {
        /// <summary>
        /// Interroge les classements.
        /// </summary>
        /// <returns>Les classements.</returns>
        Task<IList<RankingInfo>> GetAll();

        /// <summary>
        /// Interroge un classement.  
        /// </summary>
        /// <param name="id">L'identifiant du classement.</param>
        /// <returns>Le classement.</returns>
        Task<RankingInfo?> Get(string id);

        /// <summary>
        /// Créé un classement.  
        /// </summary>
        /// <param name="classement">Les informations du classement.</param>
        /// <returns>Le classement créé.</returns>
        Task<RankingInfo> Create(RankingInfo classement);

        /// <summary>
        /// Met à jour un classement.
        /// </summary>
        /// <param name="code">L'indentifiant du classement à modifier.</param>
        /// <param name="classement">Les informations à mettre à jour.</param>
        Task Update(string code, RankingInfo classement);

        /// <summary>
        /// Supprime un classement.
        /// </summary>
        /// <param name="code">L'identifiant du classement à supprimer.</param>
        Task Delete(string code);
    }
}
