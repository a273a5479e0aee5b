using CalreRex.Info.Model.Base;
using Id.Service.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Base
{
    /// <summary>
    /// Weighing systems reference table. Every method takes the internal computer identifier, not a
    /// business label. Update takes that identifier separately from the object being modified.
    /// </summary>
    public interface IWeighingSystemServices : IService
    {
        /// <summary>
        /// Renvoie la liste des systèmes de pesée.
        /// </summary>
        /// <returns>Liste des systèmes de pesée.</returns>
        Task<IList<WeighingSystemInfo>> GetAll();

        /// <summary>
        /// Renvoie un système de pesée par son identifiant informatique.
        /// </summary>
        /// <param name="id">Identifiant informatique du système de pesée.</param>
        /// <returns>Système de pesée.</returns>
        Task<WeighingSystemInfo> Get(string id);

        /// <summary>
        /// Crée un système de pesée.
        /// </summary>
        /// <param name="spoids">Système de pesée à créer.</param>
        /// <returns>Le système de pesée créé.</returns>
        Task<WeighingSystemInfo> Create(WeighingSystemInfo spoids);

        /// <summary>
        /// Modifie un système de pesée.
        /// </summary>
        /// <param name="code">Identifiant informatique du système de pesée à modifier.</param>
        /// <param name="spoids">Système de pesée à modifier.</param>
        /// <returns>Tâche.</returns>
        Task Update(string code, WeighingSystemInfo spoids);

        /// <summary>
        /// Supprime un système de pesée.
        /// </summary>
        /// <param name="code">Identifiant informatique du système de pesée à supprimer.</param>
        /// <returns>Tâche.</returns>
        Task Delete(string code);
    }
}
