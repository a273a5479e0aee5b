using CalreRex.Data.Entities.Model;
using System.Collections.Generic;
using BriroDor.Base;
using System.Threading.Tasks;
using Id.Common.Query;

namespace CalreRex.Data.Entities.Manager.Entities
{
    /// <summary>
    /// Interface pour lire et modifier des sociétés <see cref="psociet"/>
    /// </summary>
    public interface ICompanyManager : IManager<psociet, uint>
    {
        /// <summary>
        /// Recupère la liste des codes société
        /// </summary>
        /// <param name="dal">source des données</param>
        /// <param name="options">critères de recherche</param>
        /// <returns>la liste des codes société</returns>
        Task<IList<string>> GetAllCodes(ILanteNiaDal dal, FindOptions options);
    }
}
