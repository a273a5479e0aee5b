using Id.Solrinex.Info.Model.Entities;
using Id.Service.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Entities
{
    /// <summary>
    /// Gestion des prospects.
    /// </summary>
    public interface IProspectServices : IService
    {
        /// <summary>
        /// Récupère la liste de tous les prospects.
        /// </summary>
        /// <returns>Liste des prospects.</returns>
        Task<IList<ProspectInfo>> GetAll();

        /// <summary>
        /// Récupère un prospect à partir de son identifiant.
        /// </summary>
        /// <param name="id">Clé du prospect.</param>
        /// <returns></returns>
        Task<ProspectInfo> GetSingle(string id);

        /// <summary>
        /// Récupère la liste des prospects correspondant aux identifiants.
        /// </summary>
        /// <param name="prospect_ids">Liste des clés de prospects.</param>
        /// <returns></returns>
        Task<IList<ProspectInfo>> Get(IList<string> prospect_ids);
    }
}
