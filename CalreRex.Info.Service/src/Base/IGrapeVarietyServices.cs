using CalreRex.Info.Model.Base;
using Id.Service.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Base
{
    /// <summary>
    /// Grape varieties reference table. Create returns the stored variety, and Update and Delete
    /// address it by code.
    /// </summary>
    public interface IGrapeVarietyServices : IService
    {
        /// <summary>
        /// Renvoie la liste des cépages.
        /// </summary>
        /// <returns>Liste des cépages.</returns>
        Task<IList<GrapeVarietyInfo>> GetAll();

        /// <summary>
        /// Renvoie un cépage par son id.
        /// </summary>
        /// <param name="id">Valeur identifiant le cépage.</param>
        /// <returns>Cépage.</returns>
        Task<GrapeVarietyInfo> Get(string id);

        /// <summary>
        /// Crée un cépage.
        /// </summary>
        /// <param name="cepage">Cépage à créer.</param>
        /// <returns>Le cépage créé.</returns>
        Task<GrapeVarietyInfo> Create(GrapeVarietyInfo cepage);

        /// <summary>
        /// Modifie un cépage.
        /// </summary>
        /// <param name="code">Clé du cépage.</param>
        /// <param name="cepage">Cépage à modifier.</param>
        /// <returns>Tâche.</returns>
        Task Update(string code, GrapeVarietyInfo cepage);

        /// <summary>
        /// Supprime un cépage.
        /// </summary>
        /// <param name="code">Identifiant du cépage à supprimer.</param>
        /// <returns>Tâche.</returns>
        Task Delete(string code);
    }
}
