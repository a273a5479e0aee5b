using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Data.Base.Model;

namespace CalreRex.Data.Entities.Manager.Entities
{
    /// <summary>
    /// Interface pour lire et modifier des pressoirs <see cref="ptiersp" />
    /// </summary>
    public interface IPressManager : IThirdManager, IManager<ptiersp, uint>
    {
        /// <summary>
        /// Charge des pressoirs
        /// </summary>
        /// <param name="dal">source de données</param>
        /// <param name="companyType">type d'entreprise que l'on veut sélectionner</param>
        /// <param name="context">le contexte utilisateur</param>
        /// <param name="filter">filtre additionel</param>
        /// <returns>les pressoirs pour la société passées en paramètre</returns>
        Task<IList<ptiersp>> GetPresses(ILanteNiaDal dal, CompanyTypeFilter companyType, UserContext context, ThirdFilter filter = null);
        /// <summary>
        /// Retourne les centres associés à un pressoir
        /// </summary>
        /// <param name="dal">source des données</param>
        /// <param name="press">code du pressoir</param>
        /// <returns>les centres associés au pressoir passé en paramètre</returns>
        Task<IList<string>> GetAssociatedCenters(ILanteNiaDal dal, string press);
    }
}
