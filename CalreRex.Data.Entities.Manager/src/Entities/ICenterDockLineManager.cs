using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Data.Entities.Manager.Entities
{
    /// <summary>
    /// Interface pour lire et modifier des lignes de quai <see cref="plquais"/>
    /// </summary>
    public interface ICenterDockLineManager : IManager<plquais, uint>
    {
        /// <summary>
        /// Retourne les quantités par code lot
        /// </summary>
        /// <param name="dal">Le contexte ISDAL pour se connecter à l'apport</param>
        /// <param name="year">L'année</param>
        /// <param name="center">Code du centre</param>
        /// <param name="dockLineNumber">Le numéro de ligne de quai</param>
        /// <returns>Un dictionnaire de quantité par code lot</returns>
        Task<IDictionary<string,double>> GetQuantityByBatch(ILanteNiaDal dal, string year, string center, ushort dockLineNumber);
    }
}
