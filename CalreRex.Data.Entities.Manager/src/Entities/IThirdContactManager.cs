using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace CalreRex.Data.Entities.Manager.Entities
{
    /// <summary>
    /// Interface pour lire et modifier des contacts tiers <see cref="ptiersc"/>
    /// </summary>
    public interface IThirdContactManager : IManager<ptiersc, uint>
    {
        /// <summary>
        /// Chargement des contacts
        /// </summary>
        /// <param name="dal">source de données</param>
        /// <param name="list">code tiers</param>
        /// <returns>la liste des contacts</returns>
        Task<IList<ptiersc>> GetContacts(ILanteNiaDal dal, IList<string> list);
    }
}
