using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Data.Entities.Manager.Commitments
{
    /// <summary>
    /// Interface pour lire et modifier des lignes de récapitulatif des engagements de vendanges selon le destinataire <see cref="penglig"/>
    /// </summary>
    public interface IRecipientCommitmentLineManager : IManager<penglig, uint>
    {
        /// <summary>
        /// Supprime les lignes de récapitulatif des engagements de vendanges selon le destinataire dont l'engagement associée n'existe pas.
        /// </summary>
        /// <param name="dal">Source des données.</param>
        /// <param name="year">Année des engagements.</param>
        /// <param name="company">Code de la société de destinataire.</param>
        /// <param name="harvesters">Codes socité apporteurs.</param>
        Task DeleteOrphans(ILanteNiaDal dal, string year, string company = default, IList<string> harvesters = default);
        
        /// <summary>
        /// Obtient les récapitulatifs des engagements de vendanges selon le destinataire pour une année pour une société destinataire.
        /// </summary>
        /// <param name="dal">Source des données.</param>
        /// <param name="year">Année des engagements.</param>
        /// <param name="company">Code de la société de destinataire.</param>
        /// <param name="harvesters">Codes socité apporteurs.</param>
        /// <returns>La liste des récapitulatifs des engagements de vendanges.</returns>
        Task<IList<CommitmentSumUp>> GetSumUps(ILanteNiaDal dal, string year, string company = default, IList<string> harvesters = default );
        /// <summary>
        /// Returns the commitment summaries grouped by contract for one year. Unlike GetSumUps it
        /// takes no recipient company, and the harvesters list is optional with a default of null,
        /// so callers may leave it out. Whether an omitted list means every harvester is decided by
        /// the implementation.
        /// </summary>
        Task<IList<CommitmentContractSumUp>> GetContractSumUps(ILanteNiaDal dal, string year, IList<string> harvesters = default);
    }
}
