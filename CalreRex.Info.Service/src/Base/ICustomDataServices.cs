using Id.Service.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Base
{
    /// <summary>
    /// Reads user-defined data tables chosen by the idx index. GetAll includes inactive records
    /// unless withInactive is false. T must be a reference type.
    /// </summary>
    public interface ICustomDataServices<T> : IService where T : class
    {
        /// <summary>
        /// Récupère la liste des enregistrements de la table de données identifiée par son index.
        /// </summary>
        /// <param name="idx">Index de la table de donnée.</param>
        /// <param name="withInactive">True s'il faut récupére les données inactives.</param>
        /// <returns>Liste des enregistrements de la table identifiée.</returns>
        Task<IList<T>> GetAll(string idx, bool withInactive = true);

        /// <summary>
        /// Récupère un enregistrement de la table de donnée selon son identifiant.
        /// </summary>
        /// <param name="idx">Index de la table de donnée.</param>
        /// <param name="id">Identifiant de l'enregistrement de la table.</param>
        /// <returns>Enregistrement de la table.</returns>
        Task<T> Get(string idx, string id);
    }
}
