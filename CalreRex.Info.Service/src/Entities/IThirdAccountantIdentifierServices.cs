using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Info.Model.Entities;
using Id.Service.Base;

namespace CalreRex.Info.Service.Entities
{
    /// <summary>
    /// Gestion des identifiants comptables des Tiers.
    /// </summary>
    public interface IThirdAccountantIdentifierServices : IService
    {
        /// <summary>
        /// Récupère tous les identifiants comptables des Tiers.
        /// </summary>
        /// <returns></returns>
        Task<IList<ThirdAccountantIdentifierInfo>> GetAll();

        /// <summary>
        /// Récupère la liste des identifiants comptables d'un tiers.
        /// </summary>
        /// <param name="third">Clé du tiers.</param>
        /// <returns></returns>
        Task<IList<ThirdAccountantIdentifierInfo>> GetIdentifiers(string third);

        /// <summary>
        /// Recherche les identifiants comptables.
        /// </summary>
        /// <param name="options">Options de recherche.</param>
        /// <returns></returns>
        Task<IList<ThirdAccountantIdentifierInfo>> Find(ThirdAccountantIdentifierFindOptions options);
    }
}
