using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Data.Base.Model;

namespace CalreRex.Data.Entities.Manager.Entities
{
    /// <summary>
    /// Interface pour lire et modifier des Apporteurs <see cref="ptiersp" />
    /// </summary>
    public interface IHarvesterManager : IThirdManager, IManager<ptiersp, uint>
    {
        /// <summary>
        /// chargement des apporteurs
        /// </summary>
        /// <param name="dal">source des données</param>
        /// <param name="companyTypeFilter">type de société</param>
        /// <param name="context">le contexte utilisateur</param>
        /// <param name="filter">filtre additionel</param>
        Task<IList<ptiersp>> GetHarvesters(ILanteNiaDal dal, CompanyTypeFilter companyTypeFilter, UserContext context, ThirdFilter filter = null);
    }
}
