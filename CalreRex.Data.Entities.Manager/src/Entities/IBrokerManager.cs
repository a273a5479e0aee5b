using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Data.Base.Model;

namespace CalreRex.Data.Entities.Manager.Entities
{
    /// <summary>
    /// Interface pour lire et modifier des courtiers <see cref="ptiersp" />
    /// </summary>
    public interface IBrokerManager : IThirdManager, IManager<ptiersp, uint>
    {
        /// <summary>
        /// Charge les courtiers
        /// </summary>
        /// <param name="dal">source de données</param>
        /// <param name="companyType">type d'entreprise que l'on veut sélectionner</param>
        /// <param name="context">le contexte utilisateur</param>
        /// <param name="filter">filtre additionel</param>
        /// <returns>les courtiers</returns>
        Task<IList<ptiersp>> GetBrokers(ILanteNiaDal dal, CompanyTypeFilter companyType, UserContext context, ThirdFilter filter=null);
    }
}
