using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Data.Base.Model;
using System.Linq.Expressions;
using Id.Common;
using Id.Common.Query;
namespace CalreRex.Data.Entities.Manager.Contracts
{
    /// <summary>
    /// Interface pour lire et modifier des contrats <see cref="pcttent"/>
    /// </summary>
    public interface IContractsManager : IManager<pcttent, uint>
    {
        /// <summary>
        /// Retourne les contrats pour l'éditeur de contrats.
        /// </summary>
        /// <param name="dal">La source de données.</param>
        /// <param name="thirds">Liste des tiers dont on souhaite récupérer les contrats.</param>
        /// <param name="company">La société dont on souhaite récupérer les contrats.</param>
        /// <param name="year">L'année.</param>
        /// <param name="context">Les droits utilisateurs.</param>
        /// <returns>Les contrats pour l'éditeur de contrats.</returns>
        Task<IList<Contract>> GetContracts(ILanteNiaDal dal,IList<string> thirds, string company, string year,UserContext context);
        /// <summary>
        /// Loads the base contracts of one year, with the user context passed so that access rights
        /// can be applied to the result.
        /// </summary>
        Task<IList<pcttent>> GetAllBaseContracts(ILanteNiaDal dal, string year, UserContext context);

        /// <summary>
        /// Loads the harvester contracts attached to the given base contracts, under the user's
        /// access rights.
        /// </summary>
        Task<IList<pcttent>> GetHarvesterContracts(ILanteNiaDal dal, IList<BaseContract> contratBase, UserContext context);

        /// <summary>
        /// Loads the details for the given harvester contracts, under the user's access rights.
        /// </summary>
        Task<IList<HarvesterContractInfos>> GetHarvestContract(ILanteNiaDal dal, IList<HarvesterContract> contracts, UserContext context);

        /// <summary>
        /// Returns the contract third-party rows of the given type and year for the listed third
        /// parties.
        /// </summary>
        Task<IList<pctttie>> GetThirdWorkWith(ILanteNiaDal dal, IList<string> thirds, string type, string year);
        /// <summary>
        /// Searches harvester contracts with paging, filter and sort options, under the user's
        /// rights.
        /// </summary>
        Task<IList<HarvesterContractInfos>> GetAllHarvesterContracts(ILanteNiaDal dal, FindOptions findOptions, UserContext context);
    }
}
