using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using Id.Common.Query;

namespace CalreRex.Data.Entities.Manager.Expeditions
{
    /// <summary>
    /// Interface pour lire et modifier des lignes d'expéditions <see cref="pexplig">
    /// </summary>
    public interface IExpeditionLineManager : IManager<pexplig, uint>
    {
        /// <summary>
        /// Supprime un ensemble de lignes d'expéditions.
        /// </summary>
        /// <param name="dal">La source de données.</param>
        /// <param name="options">L'ensemble des données à supprimer.</param>
        Task RemoveExpeditions(ILanteNiaDal dal, FindOptions options);
        /// <summary>
        /// Returns the expedition line numbers attached to the given vat-room identifier.
        /// </summary>
        Task<IList<uint>> GetLineNumenrForIdtCuverie(ILanteNiaDal dal, string identifiantCuverie);

    }
}
