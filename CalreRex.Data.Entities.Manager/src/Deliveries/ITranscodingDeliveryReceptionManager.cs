using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Deliveries
{
    /// <summary>
    /// Interface pour la gestion des transcodage des apports <see cref="papxrcd"/>
    /// </summary>
    public interface ITranscodingDeliveryReceptionManager : IManager<papxrcd, uint>
    {
        /// <summary>
        /// Returns the transcoding rows matching the given key.
        /// </summary>
        Task<IList<papxrcd>> GetTranscoding(ILanteNiaDal dal, string key);
    }
}
