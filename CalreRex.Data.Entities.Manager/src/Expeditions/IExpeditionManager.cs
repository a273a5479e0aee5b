using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Threading.Tasks;

namespace CalreRex.Data.Entities.Manager.Expeditions
{
    /// <summary>
    /// Interface pour lire et modifier des expéditions <see cref="pexpent">
    /// </summary>
    public interface IExpeditionManager : IManager<pexpent, uint>
    {
        /// <summary>
        /// Supprime les épurations orphelines
        /// </summary>
        /// <param name="dal">source de données</param>
        Task DeleteOrphans(ILanteNiaDal dal);
        /// <summary>
        /// Returns the next counter value for the given year, center and type, used to number a new
        /// expedition.
        /// </summary>
        Task<string> GetNextCounter(ILanteNiaDal dal, string year, string center, string type);
    }
}
