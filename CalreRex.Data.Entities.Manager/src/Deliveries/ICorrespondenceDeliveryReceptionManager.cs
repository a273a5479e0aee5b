using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Deliveries
{
    /// <summary>
    /// Interface pour la gestion des correspondance des apports <see cref="papxrpt"/>
    /// </summary>
    public interface ICorrespondenceDeliveryReceptionManager : IManager<papxrpt, uint>
    {
        /// <summary>
        /// Returns the delivery and reception correspondence rows matching the given key.
        /// </summary>
        Task<IList<papxrpt>> GetCorrespondanceReceptionApports(ILanteNiaDal dal, string key);
    }
}
