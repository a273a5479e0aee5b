/*
 * Serves harvester stock states over HTTP. Find takes a caller-built filter, while GetDuties and
 * GetPhysical build the filter from route segments and delegate to Find. Find first checks the
 * current user's access, then rewrites harvester and deposit codes in the filter for the caller's
 * identity type. It then queries a StockStateHandler and finally rewrites the codes in each
 * returned row back for that identity type. Both rewrites read the identity type from the request
 * headers and do nothing when it is Internal, so internal callers see stored codes unchanged.
 */
using CalreRex.Common.Tools.Service;
using CalreRex.Data.Base;
using CalreRex.Data.Base.Business.Rights;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Info.Business.Entities;
using CalreRex.Info.Business.Stocks;
using CalreRex.Info.Model.Stocks;
using CalreRex.Info.Service.Stocks;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Id.Security.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Impl.Stocks
{
    /// <summary>
    /// Services to access object StockStates
    /// </summary>
    [ApiController]
    [Route("StockServices")]
    [ApiExplorerSettings(GroupName = "Stocks")]
    public class StockServices : ControllerBase, IStockServices
    {
        /// <summary>
        /// Used for the authorization check in Find.
        /// </summary>
        private IDalBase dalBase;
        /// <summary>
        /// Used by the stock handler and for the code-map and identifier lookups, through its Dal
        /// property.
        /// </summary>
        private IDalApports dal;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dalBase">Gestionnaire de la base de données</param>
        /// <param name="dal">Gestionnaire de la base de données</param>
        public StockServices(IDalBase dalBase, IDalApports dal)
        {
            // Both references are stored as given and shared by every request this controller
            // instance handles.
            this.dalBase = dalBase;
            this.dal = dal;
        }

        /// <summary>
        /// Find state of products
        /// </summary>
        /// <param name="model">Filter/Options of the research</param>
        /// <return>Is a list of ProductsWithStockedArticlesInfo with filter filled with model data</return>
        [HttpPost]
        [Route("find/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(403, "If user cannot access to this option")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<IList<HarvesterStockInfo>> Find(FindStocksModel model)
        {
            // Check if user has access to this option
            await new AuthorizationEvaluator(dalBase).CheckAccessGranted(LoginValidation.GetCurrentUserCode(), "VITPRE", "PT_VSTSEL");

            // The handler only needs dal; it is created before the filter codes are rewritten, but
            // used only after.
            StockStateHandler handler = new StockStateHandler(dal);

            // Filter codes must be rewritten before GetState runs, because the handler compares
            // them against stored values.
            await SustituteIdentities(model.Filters);

            IList<HarvesterStockInfo> state = await handler.GetState(model.Filters, model.Options);

            // The result rows are rewritten after the query, so the caller receives codes in the
            // same identity scheme it sent.
            await SustituteIdentities(state);


            return state;
        }

        /// <summary>
        /// Rewrites Harvester and Deposit on each row in place and returns nothing; the list object
        /// itself is kept.
        /// </summary>
        private async Task SustituteIdentities(IList<HarvesterStockInfo> state)
        {
            var identityType = HttpHeaderHelper.GetHelper(this.Request.Headers).GetIdentityType();
            // Internal callers already use stored codes, so no lookup is done for them.
            if (identityType == IdentityType.Internal) return;

            // Sets deduplicate codes, so each distinct harvester or deposit is looked up once
            // whatever the row count; empty or null values are never collected.
            var tiers = new HashSet<string>();
            var centres = new HashSet<string>();
            foreach (var item in state)
            {
                if (!string.IsNullOrEmpty(item.Harvester)) tiers.Add(item.Harvester);
                if (!string.IsNullOrEmpty(item.Deposit)) centres.Add(item.Deposit);
            }

            // The helper supplies the map column that matches the identity type for each entity
            // kind.
            var helper = new EntityIdentifierHelper(this.dal.Dal);

            // A map stays null only when its set is empty. In that case no row has a non-empty
            // value of that kind, so the loop below never calls GetExternal on a null map.
            CentreCodeMap centersMap = null;
            ThirdCodeMap tiersMap = null;
            if (tiers.Count > 0)
            {
                // The manager is obtained for IHarvesterManager but held through the IThirdManager
                // interface, whose GetCodesMap is used.
                IThirdManager manager = BriroDor.Base.ManagerFactory.GetManager<IHarvesterManager>();
                FindOptions options = new FindOptions();
                // An In criterion restricts the map query to the collected codes rather than
                // loading every record.
                options.AddCriterion(Criteria.In("CODTIE_TI", tiers));
                tiersMap = await manager.GetCodesMap(this.dal.Dal, options, helper.GetTiersColumnName(identityType));
            }
            if (centres.Count > 0)
            {
                ICenterManager manager = BriroDor.Base.ManagerFactory.GetManager<ICenterManager>();
                FindOptions options = new FindOptions();
                options.AddCriterion(Criteria.In("CODCEN_CN", centres));
                centersMap = await manager.GetCodesMap(this.dal.Dal, options, helper.GetCentreColumnName(identityType));
            }
            // This is a second pass over the same rows. Each non-empty value is replaced by the
            // external code from the matching map.
            foreach (var item in state)
            {
                if (!string.IsNullOrEmpty(item.Harvester)) item.Harvester = tiersMap.GetExternal(item.Harvester);
                if (!string.IsNullOrEmpty(item.Deposit)) item.Deposit = centersMap.GetExternal(item.Deposit);
            }
        }

        /// <summary>
        /// Rewrites the filter in place from the caller's codes, according to the request's
        /// identity type, before the stock query.
        /// </summary>
        private async Task SustituteIdentities(HarvesterStockFilter filters)
        {
            var identityType = HttpHeaderHelper.GetHelper(this.Request.Headers).GetIdentityType();
            if (identityType != IdentityType.Internal)
            {
                var helper = new EntityIdentifierHelper(this.dal.Dal);

                // The original count is kept so that a non-empty request can be told apart from
                // one that was empty to begin with.
                int oldCount = 0;
                if (filters.Harvesters != null)
                {
                    oldCount = filters.Harvesters.Count;
                    filters.Harvesters = await helper.GetTiers<IHarvesterManager>(filters.Harvesters, identityType);
                    if (oldCount > 0)
                    {
                        if (filters.Harvesters == null || filters.Harvesters.Count == 0)
                        {
                            // If the caller named harvesters but the lookup returns none, the list
                            // becomes one empty-string entry instead of null or empty. The filter
                            // therefore still carries a harvester restriction. For example, two
                            // unknown codes in give [""] out. An empty list sent by the caller is
                            // left as the helper returns it.
                            filters.Harvesters = new List<string>(new string[] { "" });
                        }
                    }
                }
                // Excluded harvesters are converted without that guard, so unmatched codes may
                // leave this list empty or null.
                if (filters.ExcludedHarvesters != null)
                {
                    filters.ExcludedHarvesters = await helper.GetTiers<IHarvesterManager>(filters.ExcludedHarvesters, identityType);
                }
                // A deposit is looked up only when one is given, so a null or empty deposit stays
                // as it is.
                if (!string.IsNullOrEmpty(filters.Deposit))
                {
                    filters.Deposit = await helper.GetCentre(filters.Deposit, identityType);
                }
            }
        }


        /// <summary>
        /// Provide duty stock
        /// </summary>
        /// <param name="societe">Identifier of societe</param>
        /// <param name="depot">Identifier of deposit (Optional)</param>
        /// <param name="livreur">Identifier of harvester (Optional)</param>
        /// <param name="article">Identifier of article (Optional)</param>
        /// <param name="breaks">List of break options (Optional)</param>
        [HttpGet]
        [Route("droit/{societe}/{depot?}/{livreur?}/{article?}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(403, "If user cannot access to this option")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<IList<HarvesterStockInfo>> GetDuties(string societe, string depot = null, string livreur = null, string article = null, [FromQuery(Name = "rupture")] IList<StockStateBreak> breaks = null)
        {
            // The filter is fixed to the requested company and the DRT stock type. Optional
            // segments are added only when they are non-empty.
            HarvesterStockFilter filters = new HarvesterStockFilter();
            filters.Company = societe;
            filters.StockType = "DRT";
            if (!string.IsNullOrEmpty(depot))
            {
                filters.Deposit = depot;
            }
            if (!string.IsNullOrEmpty(livreur))
            {
                // A single harvester is sent as a one-element list, which Find then converts like
                // any other harvester filter.
                filters.Harvesters = new List<string>(1) { livreur };
            }
            if (!string.IsNullOrEmpty(article))
            {
                filters.Articles = new List<string>(1) { article };
            }

            // Shared defaults are applied first, then merged with any requested breaks.
            HarvesterStockOptions options = CreateStockOptions(breaks);

            // Find is reused so that the access check and both code rewrites also apply to this
            // route.
            return await Find(new FindStocksModel() { Filters = filters, Options = options });
        }

        /// <summary>
        /// Builds options with article-quantity units, zero-stock rows included and a fixed depot,
        /// harvester, article, year, lot order.
        /// </summary>
        private HarvesterStockOptions CreateStockOptions(IList<StockStateBreak> breaks)
        {
            HarvesterStockOptions options = new HarvesterStockOptions()
            {
                UnitType = StockUnitType.ArticleQuantity,
                WithZeroStock = true,
                Order = StockOrder.DepotLivreurArticleAnneeLot
            };
            // Breaks is changed only when at least one is given; otherwise the initializer's
            // default value is kept.
            if (breaks != null && breaks.Count > 0)
            {
                // Breaks is reset before OR-ing so that only the requested values end up set.
                options.Breaks = 0;
                foreach (var item in breaks)
                {
                    // Each entry is OR-ed in, so entries whose values are 1 and 4 give 5, and
                    // duplicate entries have no further effect.
                    options.Breaks |= item;
                }
            }

            return options;
        }

        /// <summary>
        /// Provide physical stock
        /// </summary>
        /// <param name="societe">Identifier of societe</param>
        /// <param name="depot">Identifier of deposit (Optional)</param>
        /// <param name="article">Identifier of article (Optional)</param>
        /// <param name="breaks">List of break options (Optional)</param>
        [HttpGet]
        [Route("physique/{societe}/{depot?}/{article?}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(403, "If user cannot access to this option")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<IList<HarvesterStockInfo>> GetPhysical(string societe, string depot = null, string article = null, [FromQuery(Name = "rupture")] IList<StockStateBreak> breaks = null)
        {
            HarvesterStockFilter filters = new HarvesterStockFilter();
            filters.Company = societe;
            // Same as GetDuties but with the PHY stock type and no harvester segment, so no
            // harvester restriction is set.
            filters.StockType = "PHY";
            if (!string.IsNullOrEmpty(depot))
            {
                filters.Deposit = depot;
            }
            if (!string.IsNullOrEmpty(article))
            {
                filters.Articles = new List<string>(1) { article };
            }

            HarvesterStockOptions options = CreateStockOptions(breaks);

            // Also goes through Find, so it gets the same authorization check and code rewriting.
            return await Find(new FindStocksModel() { Filters = filters, Options = options });
        }
    }
}
