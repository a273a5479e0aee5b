using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Rights;
using CalreRex.Data.Entities.Manager.Stocks.Command;
using CalreRex.Info.Business.Parameters;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Business.Stocks.Internal;
using CalreRex.Info.Model.Stocks.Command;
using Id.Common.Mapping;
using BriroDor.Base;

namespace CalreRex.Info.Business.Stocks
{
    public class StockCommandFinder
    {
        private readonly IDalApports dal;
        private readonly IDalBase    dalBase;

        public StockCommandFinder (IDalApports dal, IDalBase dalBase)
        {
            this.dal = dal;
            this.dalBase = dalBase;
        }

        /// <summary>
        /// Read access is checked before any loading; a refusal stops the search before the
        /// database is queried.
        /// </summary>
        public async Task<IList<StockCommandInfo>> FindCommands (StockCommandFilters filter, Model.Stocks.Command.StockCommandOptions options)
        {
            await new CommandRightsHelper (dal, dalBase).CheckReadAccess ();

            var commandFilter = await CreateCommandFilter (filter);
            // None of the requested companies is authorized: an empty list would mean no filter.
            if (filter.Companies != null && filter.Companies.Any () && !commandFilter.Companies.Any ())
                return new List<StockCommandInfo> ();

            var commands = await ManagerFactory.GetManager<ICommandHeaderManager> ().CreateCommandLoader (dal.Dal).LoadCommands (commandFilter, options.WithDetails);

            return MapperFacade.MapList<FullCommandData, Info.Model.Stocks.Command.StockCommandInfo> (commands);
        }

        /// <summary>
        /// Builds the loader filter; when the user lacks rights on all companies, the requested
        /// companies are restricted to the authorized ones, so a caller cannot widen the search
        /// beyond them.
        /// </summary>
        private async Task<CommandFilter> CreateCommandFilter (StockCommandFilters filter)
        {
            var result = new CommandFilter { Companies = filter.Companies, Models = filter.Models, Thirds = filter.Thirds };
            var rights = new EntityRights (dal.Dal, UserHelper.CreateUserContext ());
            if (! await rights.HasAllCompanies ())
            {
                // The requested company list is intersected with the authorized ones; an empty
                // request means every authorized company.
                var companies = await rights.GetAuthorizedCompanies ();
                if (filter.Companies != null && filter.Companies.Any ())
                    companies = companies.Where (c => filter.Companies.Contains (c)).ToList ();
                result.Companies = companies;
            }
            return result;
        }
    }
}
