using CalreRex.Info.Model.Base;
using Id.Service.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Base
{
    /// <summary>
    /// Vineyard groupings reference table with create, read, update and delete. Update and Delete
    /// identify a grouping by code; Create returns the grouping as stored.
    /// </summary>
    public interface IVineyardGroupingServices : IService
    {
        /// <summary>
        /// Renvoie la liste des groupements.
        /// </summary>
        /// <returns>Liste des groupements.</returns>
        Task<IList<VineyardGroupingInfo>> GetAll();

        /// <summary>
        /// Renvoie l'un groupement par son id.
        /// </summary>
        /// <param name="id">Valeur identifiant le groupement.</param>
        /// <returns>Groupement.</returns>
        Task<VineyardGroupingInfo> Get(string id);

        /// <summary>
        /// Crée un groupement.
        /// </summary>
        /// <param name="vineyardGroupin">Groupement à créer.</param>
        /// <returns>Le groupement créé.</returns>
        Task<VineyardGroupingInfo> Create(VineyardGroupingInfo vineyardGroupin);

        /// <summary>
        /// Modifie un groupement.
        /// </summary>
        /// <param name="code">Clé du groupement.</param>
        /// <param name="vineyardGrouping">Groupement à modifier.</param>
        /// <returns>Tâche.</returns>
        Task Update(string code, VineyardGroupingInfo vineyardGrouping);

        /// <summary>
        /// Supprime un groupement.
        /// </summary>
        /// <param name="code">Identifiant du groupement à supprimer.</param>
        /// <returns>Tâche.</returns>
        Task Delete(string code);
    }
}
