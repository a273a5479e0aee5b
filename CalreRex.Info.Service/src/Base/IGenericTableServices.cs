using CalreRex.Info.Model.Base;
using Id.Service.Base;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace CalreRex.Info.Service.Base
{
    /// <summary>
    /// Generic create, read, update and delete contract for reference tables whose model derives
    /// from AbstractTabficInfo. Records are keyed by a string code, passed separately to Update and
    /// Delete.
    /// </summary>
    public interface IGenericTableServices<T> : IService where T : AbstractTabficInfo
    {
        /// <summary>
        /// Renvoie la liste de tous les enregistrements.
        /// </summary>
        /// <returns>Liste des enregistrements.</returns>
        Task<IList<T>> GetAll();

        /// <summary>
        /// Renvoie d'un enregistrement.
        /// </summary>
        /// <param name="code">Clé de l'enregistrement à retourner.</param>
        /// <returns>Enregistrement.</returns>
        Task<T> Get(string code);

        /// <summary>
        /// Crée un enregistrement.
        /// </summary>
        /// <param name="objet">Enregistrement à créer.</param>
        /// <returns>L'enregistrement créé.</returns>
        Task<T> Create(T objet);

        /// <summary>
        /// Modifie un enregistrement.
        /// </summary>
        /// <param name="code">Clé de l'enregistrement à modifier.</param>
        /// <param name="objet">Enregistrement à modifier.</param>
        /// <returns>Tâche.</returns>
        Task Update(string code, T objet);

        /// <summary>
        /// Supprime un enregistrement.
        /// </summary>
        /// <param name="code">Clé de l'enregistrement à supprimer.</param>
        /// <returns>Tâche.</returns>
        Task Delete(string code);
    }
}
