using CalreRex.Info.Model.Expeditions;
using Id.Service.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Expeditions
{
    /// <summary>
    /// Gestion des Expéditions.
    /// </summary>
    public interface IExpeditionServices : IService
    {
        /// <summary>
        /// Supprime des expéditions.
        /// </summary>
        /// <param name="model">Expéditions à supprimer.</param>
        /// <returns>Tâche.</returns>
        Task DeleteExpeditions(DeleteExpeditionsModel model);

        /// <summary>
        /// Supprime des expéditions.
        /// </summary>
        /// <param name="model">Expéditions à supprimer.</param>
        /// <returns>Tâche.</returns>
        Task PostDeleteExpeditions(DeleteExpeditionsModel model);

        /// <summary>
        /// Soumet des expéditions.
        /// </summary>
        /// <param name="model">Expéditions à soumettre.</param>
        /// <returns>Liste des codes de lot correspondant aux expéditions.</returns>
        Task<IList<ExpeditionHeader>> SubmitExpeditions(SubmitExpeditionsModel model);
    }
}
