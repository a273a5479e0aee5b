using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Base
{
    /// <summary>
    /// Interface pour lire les <see cref="pfavdon">favoris</see>
    /// </summary>
    public interface IFavoriteDataManager:IManager<pfavdon, uint>
    {
        /// <summary>
        /// Charge les favoris pour un utilisateur
        /// </summary>
        /// <param name="dal">source de données</param>
        /// <param name="user"> login de l'utilisateur sur le poste courant</param>
        /// <param name="type">type de la liste des favoris</param>
        /// <returns>les login systèmes pour l'utilisateur et le type de liste passés en paramètre</returns>
        Task<IList<string>> GetFavorites(ILanteNiaDal dal, string user, string type);
    }
}
