/*
 * Exposes harvester stock over HTTP and imports exchanged deliveries. The single-harvester GET
 * checks access and then delegates to the search action with that one harvester and zero-stock
 * rows excluded. Search checks every harvester named in the filters, turns the filters into query
 * criteria, and fetches stock rows from IDeliveryManager. When the filters name no harvester, it
 * drops rows for harvesters the user may not see, then maps each remaining row to
 * DeliveryStockInfo and translates the stock type. Import runs DeliveriesImporter inside a
 * transaction opened on the shared data layer.
 */
using CalreRex.Data.Base.Manager;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Deliveries;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Info.Business.Deliveries;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Model;
using CalreRex.Info.Model.Deliveries;
using CalreRex.Info.Service;
using CalreRex.Info.Service.Deliveries;
using Id.Common.Exceptions;
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Impl.Deliveries
{
    [ApiController]
    [Route("ApportsServices")]
    [ApiExplorerSettings(GroupName = "Deliveries")]

    public class DeliveriesServices : ControllerBase, IDeliveriesServices
    {
        private IDalApports dal;

        public DeliveriesServices(IDalApports dal)
        {
            this.dal = dal;
        }

        [HttpGet]
        [Route("stock/{livreur}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(403, "If harvester is not authorized to current user")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<DeliveryStockInfo>> GetHarvestStock(string livreur)
        {
            var ctx = UserHelper.CreateUserContext();
            var dataAccess = new DataAccessHelper(dal.Dal, ctx);
            await dataAccess.CheckThirdAuthorized(livreur, CompanyTypeFilter.Harvester);

            // The harvester is checked here and again inside SearchHarvesterStock, because the
            // list passed in is non-empty.
            return await SearchHarvesterStock(new DeliveryStockFilters
            {
                Harvesters = new List<string> { livreur },
                With0Stock = false
            });
        }

        [HttpPost]
        [Route("stock/find/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<DeliveryStockInfo>> SearchHarvesterStock(DeliveryStockFilters filters)
        {
            var ctx = UserHelper.CreateUserContext();
            var dataAccess = new DataAccessHelper(dal.Dal, ctx);
            // A null list and an empty list both mean every harvester. In that case no harvester
            // is checked up front, and rows are filtered one by one in the loop below.
            var allHarvesters = filters.Harvesters == null || filters.Harvesters.Count == 0;
            if (!allHarvesters)
            {
                foreach (var harvester in filters.Harvesters)
                {
                    await dataAccess.CheckThirdAuthorized(harvester, CompanyTypeFilter.Harvester);
                }
            }
            // With0Stock is passed to the manager unchanged; the single-harvester GET always sends
            // false.
            var result = await ManagerFactory.GetManager<IDeliveryManager>().GetStockState(dal.Dal, CreateFindOptions(filters), filters.With0Stock);

            IList<DeliveryStockInfo> infos = new List<DeliveryStockInfo>();
            // Caches the authorization result per harvester code, so IsThirdAuthorized runs once
            // per distinct harvester. For example, 50 rows spread over 3 harvesters cost 3 calls.
            var authorized = new Dictionary<string, bool>();

            foreach (var r in result)
            {
                // Without a harvester filter, the stock of harvesters the user may not see is left out.
                if (allHarvesters)
                {
                    if (!authorized.TryGetValue(r.Livreur, out var isAuthorized))
                    {
                        authorized[r.Livreur] = isAuthorized = await dataAccess.IsThirdAuthorized(r.Livreur, CompanyTypeFilter.Harvester);
                    }
                    if (!isAuthorized)
                    {
                        continue;
                    }
                }
                var s = new DeliveryStockInfo();
                s.Year = r.Annee;
                s.Harvester = r.Livreur;
                s.ArticleCode = r.CodeArticle;
                s.ArticleLabel = r.LibelleArticle;
                s.UnitCode = r.CodeUnite;
                s.UnitLabel = r.LibelleUnite;
                s.RankingCode = r.CodeClassement;
                s.Quantity = r.Quantite;
                // Delivery maps to StockReserve, Exchange to StockCaf and Reimbursement to
                // StockCoch. Any other value leaves s.Type as the new DeliveryStockInfo set it.
                switch (r.Type)
                {
                    case Data.Entities.Manager.Deliveries.StockType.Delivery:
                        s.Type = Info.Model.Deliveries.StockType.StockReserve;
                        break;
                    case Data.Entities.Manager.Deliveries.StockType.Exchange:
                        s.Type = Info.Model.Deliveries.StockType.StockCaf;
                        break;
                    case Data.Entities.Manager.Deliveries.StockType.Reimbursement:
                        s.Type = Info.Model.Deliveries.StockType.StockCoch;
                        break;
                }
                infos.Add(s);
            }

            return infos;
        }

        /// <summary>
        /// Builds the query from the filters. Harvesters is matched against CODTIE_TI, Locations
        /// against LIESTK_PP, and ExcludedLocations against LIESTK_PP through Not, with null and
        /// empty lists ignored. For example, Harvesters [A] with ExcludedLocations [X] gives
        /// And(In(CODTIE_TI, [A]), Not(In(LIESTK_PP, [X]))).
        /// </summary>
        private FindOptions CreateFindOptions(DeliveryStockFilters filters)
        {
            var findOptions = new FindOptions();
            var criterionList = new List<IQueryCriterion>();

            if (filters.Harvesters != null && filters.Harvesters.Count > 0)
            {
                criterionList.Add(Criteria.In("CODTIE_TI", filters.Harvesters));
            }
            if (filters.Locations != null && filters.Locations.Count > 0)
            {
                criterionList.Add(Criteria.In("LIESTK_PP", filters.Locations));
            }

            // Locations and ExcludedLocations may both be given, and the two criteria are then
            // ANDed together.
            if (filters.ExcludedLocations != null && filters.ExcludedLocations.Count > 0)
            {
                criterionList.Add(Criteria.Not(Criteria.In("LIESTK_PP", filters.ExcludedLocations)));
            }

            // One criterion is added as it is, and And is used only for two or more. With no
            // criteria at all, the FindOptions goes back with nothing added.
            if (criterionList.Count == 1)
            {
                findOptions.AddCriterion(criterionList[0]);
            }
            else if (criterionList.Count > 1)
            {
                findOptions.AddCriterion(Criteria.And(criterionList));
            }
            return findOptions;
        }

        #region Import
        [HttpPost]
        [Route("import/")]
        [SwaggerResponse(200, "Deliveries are imported")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task CreateExchangeDeliveries(ExchangedDeliveryModel model)
        {
            var apportImporter = new DeliveriesImporter(dal.Dal);
            var userContext = UserHelper.CreateUserContext();

            // The importer's writes run after the transaction is opened. The commit is reached
            // only if Create returns without throwing.
            await dal.Dal.OpenTransactionAsync();
            await apportImporter.Create(model.Deliveries, model.ClientId, userContext);
            await dal.Dal.CommitTransactionAsync();
        }
        #endregion
    }
}
