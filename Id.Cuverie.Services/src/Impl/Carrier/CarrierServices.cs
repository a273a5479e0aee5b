/*
 * Serves carrier records over HTTP: a GET for the whole list, a POST that narrows the list with a
 * filter, and a GET for one carrier by code. Both list endpoints converge on GetAllFunction. It
 * calls the helper's plain GetAll when no filter is given, and GetAllWithOptions otherwise.
 * CreateFindOptions turns the filter into query criteria. The reading helper here is created
 * without a ManagerCreator.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Base;
using Id.Cuverie.Model.Carrier;
using Id.Cuverie.Model.Common;
using Id.Common.Query;
using Id.Cuverie.Services.Carrier;
using Id.Service.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Impl.Carrier
{
    [ApiController] 
    [Route("CarrierServices")]
    [ApiExplorerSettings(GroupName = "Carrier")]
    public class CarrierServices : ControllerBase, ICarrierServices
    {
		private readonly ReadingServiceHelper<CarrierInfo, transp, uint> serviceHelper;
        private IDalCuverie dal;

        public CarrierServices(IDalCuverie dal)
        {   
			serviceHelper = new ReadingServiceHelper<CarrierInfo, transp, uint>();
            this.dal = dal;
        }

        [HttpGet]
        [Route("carrier/")]
        public async Task<IList<CarrierInfo>> GetAll()
        {
            return await GetAllFunction(null);
        }

		[HttpPost]
        [Route("carrier/")]
        public async Task<IList<CarrierInfo>> GetAllWithFilter(CarrierFilterModel filter)
        {
			// If the posted model's Filter is null, this falls back to the unfiltered GetAll path
			// rather than sending empty options.
			return await GetAllFunction(filter.Filter);
        }

        [HttpGet]
        [Route("carrier/{id}/")]
        public async Task<CarrierInfo> Get(string id)
        {
			CarrierInfo carrierInfo = await serviceHelper.GetByCode(dal.Dal,new CarrierKey(){Code=id});
            // A null lookup result is reported as DataNotFoundException with the carrier code that
            // was asked for.
            if(carrierInfo==null)
                throw new Common.Exceptions.Data.DataNotFoundException($"Aucun transporteur n'existe pour le code {id}");
            return carrierInfo;
        }

		private async Task<IList<CarrierInfo>> GetAllFunction(GenericFilterInfo filter=null)
        {
            if (filter != null)
            {
                // Any non-null filter goes through GetAllWithOptions, even when it yields no
                // criterion, for example when ActiveData is left null.
                FindOptions findOptions = CreateFindOptions(filter);
				return await serviceHelper.GetAllWithOptions(dal.Dal, findOptions);
            }
            else
            {
				return await serviceHelper.GetAll(dal.Dal);
            }
        }

		/// <summary>
		/// Maps the nullable ActiveData flag onto the ACTIVE_XX column: true becomes In("O"), false
		/// becomes In("N"), and null adds nothing. One criterion is added directly, while several
		/// would first be joined with And.
		/// </summary>
		private FindOptions CreateFindOptions(GenericFilterInfo filter)
        {
            FindOptions findOptions = new FindOptions();
            IList<Id.Common.Query.Criteria.IQueryCriterion> l_criterions = new List<Id.Common.Query.Criteria.IQueryCriterion>();
            if(filter.ActiveData.HasValue)
            {
                l_criterions.Add(Common.Query.Criteria.Criteria.In("ACTIVE_XX", new object[] { (filter.ActiveData.Value ? "O" : "N") }));
            }

            if (l_criterions.Count == 1)
            {
                findOptions.AddCriterion(l_criterions[0]);
            }
            else if (l_criterions.Count > 1)
            {
                findOptions.AddCriterion(Common.Query.Criteria.Criteria.And(l_criterions));
            }
            return findOptions;
        }
    }
}
