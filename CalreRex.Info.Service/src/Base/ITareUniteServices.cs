using CalreRex.Info.Model.Base;
using Id.Service.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Base
{
    /// <summary>
    /// Tare units reference table with full create, read, update and delete. GetAll can be filtered
    /// by display type, and a null type returns every unit. Update and Delete address a unit by its
    /// code.
    /// </summary>
    public interface ITareUniteServices : IService
    {
        /// <summary>
        /// Renvoie la liste des unités de tares.
        /// </summary>
        /// <param name="type">Filtrer sur le type d'affichage pour le préparatoire ou le commitment (facultatif).</param>
        /// <returns>Liste des unités de tares.</returns>
        Task<IList<TareUnitInfo>> GetAll(string type = null);

        /// <summary>
        /// Renvoie une unité de tare par son id.
        /// </summary>
        /// <param name="id">Valeur identifiant l'unité de tare.</param>
        /// <returns>Unité de tare.</returns>
        Task<TareUnitInfo> Get(string id);

        /// <summary>
        /// Crée une unité de tare.
        /// </summary>
        /// <param name="unite">Unité de tare à créer.</param>
        /// <returns>L'unité de tare créée.</returns>
        Task<TareUnitInfo> Create(TareUnitInfo unite);

        /// <summary>
        /// Modifie une unité de tare.
        /// </summary>
        /// <param name="code">Clé de l'unité de tare.</param>
        /// <param name="unite">Unité de tare à modifier.</param>
        /// <returns>Tâche.</returns>
        Task Update(string code, TareUnitInfo unite);

        /// <summary>
        /// Supprime une unité de tare.
        /// </summary>
        /// <param name="code">Identifiant de l'unité de tare à supprimer.</param>
        /// <returns>Tâche.</returns>
        Task Delete(string code);
    }
}
