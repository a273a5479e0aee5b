using System.Collections.Generic;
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

            var commands = await ManagerFactory.GetManager<ICommandHeaderManager> ().CreateCommandLoader (dal.Dal).LoadCommands (await CreateCommandFilter (filter), options.WithDetails);

            return MapperFacade.MapList<FullCommandData, Info.Model.Stocks.Command.StockCommandInfo> (commands);
        }

        /// <summary>
        /// Builds the loader filter; when the user lacks rights on all companies, the requested
        /// companies are replaced by the authorized ones, so a caller cannot widen the search
        /// beyond them.
        /// </summary>
        private async Task<CommandFilter> CreateCommandFilter (StockCommandFilters filter)
        {
            var result = new CommandFilter { Companies = filter.Companies, Models = filter.Models, Thirds = filter.Thirds };
            var rights = new EntityRights (dal.Dal, UserHelper.CreateUserContext ());
            if (! await rights.HasAllCompanies ())
            {
                // The requested company list is discarded here, not intersected, so asking for one
                // authorized company still returns every authorized one.
                var companies = await rights.GetAuthorizedCompanies ();
                result.Companies = companies;
            }
            return result;
        }
    }
}
