using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Deliveries
{
    /// <summary>
    /// Interface pour la gestion des receptions des apports <see cref="papxrec"/>
    /// </summary>
    public interface IDeliveryReceptionManager : IManager<papxrec, uint>
    {
        /// <summary>
        /// Récupère la liste des receptions des apports en base pour le matching des cas particulier Ex: XHZ006022-XHZ 000010590 et XHZ006022-000010590
        /// </summary>
        /// <param name="dal">ISDAL pour se connecter à l'apport</param>
        /// <param name="IdEmt">Clé de l'emmagasinage</param>
        /// <returns>Retourne une liste de receptions des apports</returns>
        Task<IList<papxrec>> GetReceptionByIdtEmt(ILanteNiaDal dal, string IdEmt);
    }
}
