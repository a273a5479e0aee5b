using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace CalreRex.Data.Entities.Manager.CapitalShare
{
    /// <summary>
    /// Interface pour lire et modifier des mouvements de parts sociales <see cref="pmcsdet"/>
    /// </summary>
    public interface IMovementManager : IManager<pmcsdet, uint>
    {
        /// <summary>
        /// Donne l'état en capital d'une société
        /// </summary>
        /// <param name="dal">IDAL pour se connecter à l'apport</param>
        /// <param name="options">Les options de l'état en capital</param>
        /// <returns>Le bilan en capital d'un tiers</returns>
        Task<IList<CapitalShareState>> ComputeState(ILanteNiaDal dal, CapitalStateOptions options);

    }
}
