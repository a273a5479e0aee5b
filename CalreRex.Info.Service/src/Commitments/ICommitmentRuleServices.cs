using CalreRex.Info.Model.Commitments;
using Id.Service.Base;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace CalreRex.Info.Service.Commitments
{
    /// <summary>
    /// Calculation rules for commitments. Pass withDetails false on GetAll and Get to skip the
    /// detailed table data. Update and Delete identify a rule by its code, not by the object passed
    /// in.
    /// </summary>
    public interface ICommitmentRuleServices : IService
    {
        /// <summary>
        /// Renvoie la liste des règles de calcul.
        /// </summary>
        /// <param name="withDetails">True pour récupérer les informations détaillées de la tables.</param>
        /// <returns>Liste des règles de calcul.</returns>
        Task<IList<CommitmentRuleInfo>> GetAll(bool withDetails = true);

        /// <summary>
        /// Renvoie une règle de calcul par son id.
        /// </summary>
        /// <param name="code">Valeur identifiant la règle.</param>
        /// <param name="withDetails">True pour récupérer les informations détaillées de la tables.</param>
        /// <returns>Règle.</returns>
        Task<CommitmentRuleInfo> Get(string code, bool withDetails = true);

        /// <summary>
        /// Crée une règle.
        /// </summary>
        /// <param name="critere">Règle à créer.</param>
        /// <returns>La Règle créée.</returns>
        Task<CommitmentRuleInfo> Create(CommitmentRuleInfo critere);

        /// <summary>
        /// Modifie une règle.
        /// </summary>
        /// <param name="code">Clé de la règle.</param>
        /// <param name="critere">Règle à modifier.</param>
        /// <returns>Tâche.</returns>
        Task Update(string code, CommitmentRuleInfo critere);

        /// <summary>
        /// Supprime une règle.
        /// </summary>
        /// <param name="code">Identifiant de la règle à supprimer.</param>
        /// <returns>Tâche.</returns>
        Task Delete(string code);
    }
}
