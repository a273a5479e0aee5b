using CalreRex.Data.Entities.Model;
using System.Collections.Generic;
using BriroDor.Base;
using System.Threading.Tasks;
namespace CalreRex.Data.Entities.Manager.Entities
{
    /// <summary>
    /// Interface pour lire et modifier des société entête <see cref="psocene"/>
    /// </summary>
    public interface ICompanyHeaderManager : IManager<psocene, uint>
    {
        /// <summary>
        /// permet de recupérer toutes les entêtes de sociétés
        /// </summary>
        /// <param name="dal">le contexte ISDAL</param>
        /// <param name="company">code de la société émettrice</param>
        /// <returns>la liste des entêtes rechercher pour le code société </returns>
        Task<IList<CompanyHeader>> GetAllCompanyHeaders(ILanteNiaDal dal, string company);
        /// <summary>
        /// Returns one header for the company. headerCode is optional with a default of null; which
        /// header is chosen when it is left out is decided by the implementation.
        /// </summary>
        Task<CompanyHeader> GetCompanyHeader(ILanteNiaDal dal, string company, string headerCode = null);
    }
}
