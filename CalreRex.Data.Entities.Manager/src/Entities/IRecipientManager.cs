using System.Collections.Generic;
using BriroDor.Base;
using CalreRex.Data.Entities.Model;
using System.Threading.Tasks;
using CalreRex.Data.Base.Model;

namespace CalreRex.Data.Entities.Manager.Entities
{
    /// <summary>
    /// Interface pour lire et modifier des destinataires <see cref="ptiersp" />
    /// </summary>
    public interface IRecipientManager : IThirdManager, IManager<ptiersp, uint>
    {
        /// <summary>
        /// Charge de tous les destinataires de type "Entreprise", ou TIERSOP est renseigne
        /// </summary>
        /// <param name="dal">source de données</param>
        /// <param name="companyTypeFilter">type d'entreprise que l'on veut sélectionner</param>
        /// <param name="context">le contexte utilisateur</param>
        /// <param name="filter">filtre additionel</param>
        /// <returns>les destinataires entreprise</returns>
        Task<IList<ptiersp>> GetRecipients(ILanteNiaDal dal, CompanyTypeFilter companyTypeFilter, UserContext context, ThirdFilter filter=null);
    }
}
