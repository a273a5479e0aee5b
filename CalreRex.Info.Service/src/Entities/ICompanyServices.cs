using CalreRex.Info.Model.Entities;
using Id.Service.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Entities
{
    /// <summary>
    /// Interface de récupération des Sociétés.
    /// </summary>
    public interface ICompanyServices : IService
    {
        /// <summary>
        /// Renvoie la liste de toutes les sociétés.
        /// </summary>
        /// <returns>Liste des sociétés.</returns>
        Task<IList<CompanyInfo>> GetAll();

        /// <summary>
        /// Renvoie une société par son id.
        /// </summary>
        /// <param name="id">Valeur identifiant la société.</param>
        /// <returns>Société.</returns>
        Task<CompanyInfo> Get(string id);
    }
}
