using CalreRex.Info.Model.Base;
using Id.Service.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Base
{
    /// <summary>
    /// Quality criteria reference table. withDetails defaults to true, so callers that only need
    /// the header must pass false explicitly. Update takes the code separately from the criterion
    /// object.
    /// </summary>
    public interface IQualityCriterionServices : IService
    {
        /// <summary>
        /// Renvoie la liste des critères de qualité.
        /// </summary>
        /// <param name="withDetails">True pour récupérer les informations détaillées de la tables.</param>
        /// <returns>Liste des critères de qualité.</returns>
        Task<IList<QualityCriterionInfo>> GetAll(bool withDetails = true);

        /// <summary>
        /// Renvoie un critère de qualité par son id.
        /// </summary>
        /// <param name="code">Valeur identifiant le critère.</param>
        /// <param name="withDetails">True pour récupérer les informations détaillées de la tables.</param>
        /// <returns>Critère.</returns>
        Task<QualityCriterionInfo> Get(string code, bool withDetails = true);

        /// <summary>
        /// Crée un critère.
        /// </summary>
        /// <param name="critere">Critère à créer.</param>
        /// <returns>Le critère créé.</returns>
        Task<QualityCriterionInfo> Create(QualityCriterionInfo critere);

        /// <summary>
        /// Modifie un critère.
        /// </summary>
        /// <param name="code">Clé du critère.</param>
        /// <param name="critere">Critère à modifier.</param>
        /// <returns>Tâche.</returns>
        Task Update(string code, QualityCriterionInfo critere);

        /// <summary>
        /// Supprime un critère.
        /// </summary>
        /// <param name="code">Identifiant du critère à supprimer.</param>
        /// <returns>Tâche.</returns>
        Task Delete(string code);
    }
}
