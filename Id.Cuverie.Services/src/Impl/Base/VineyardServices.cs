/*
 * Read-only HTTP access to vineyards, using the same pattern as the family service. Records are
 * read through a ReadingServiceHelper that maps cru rows to VineyardInfo. A list can be filtered
 * on the active flag through FindOptions. When details are requested,
 * VineyardHandler.RetrieveDetails fills them in after the read. The GET list and single-item
 * actions accept a details flag that defaults to false, while the filtered POST never loads
 * details.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Base;
using Id.Cuverie.Model.Base;
using Id.Cuverie.Model.Common;
using Id.Cuverie.Services.Base;
using Id.Cuverie.Info.Business.Vineyard;
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Service.Base;
using Id.Service.Impl.Base;

using Microsoft.AspNetCore.Mvc;

using Swashbuckle.AspNetCore.Annotations;

namespace Id.Cuverie.Services.Impl.Base;

[ApiController]
[Route("VineyardServices")]
[ApiExplorerSettings(GroupName="Vineyard")]
public class  VineyardServices : ControllerBase, IVineyardServices  {

		private ReadingServiceHelper<VineyardInfo, cru, uint> serviceHelper;
		private IDalCuverie dal;

		public VineyardServices(IDalCuverie dal)
		{
			this.dal = dal;
			serviceHelper = new ReadingServiceHelper<VineyardInfo, cru, uint>(); 
		}


		[HttpGet, Route("vineyard/")]
		public async Task<IList<VineyardInfo>> GetAll([FromQuery] bool details = false)
		{
			// With no filter, every vineyard is read.
			return await GetAllFunction(null, details);
		}

		[HttpPost, Route("vineyard/")]
		public async Task<IList<VineyardInfo>> GetAllWithFilter(VineyardFilterModel filter)
		{
			// The filtered list always passes false, so details are never loaded on this path.
			return await GetAllFunction(filter.filter, false);
		}

		[HttpGet, Route("vineyard/{id}")]
		public async Task<VineyardInfo> Get(string id, [FromQuery] bool details = false)
		{
			// The vineyard is looked up by the code in the route. A missing code raises
			// DataNotFoundException.
			var vineyard = await serviceHelper.GetByCode(dal.Dal, new VineyardKey { Code = id });
			if (vineyard == null) {
				throw new DataNotFoundException("Aucune cru n'existe pour le code " + id);
			}


			if (details) {
				var handler = new VineyardHandler(dal.Dal);
				// The single vineyard is wrapped in a one-item list so that the same list-based
				// RetrieveDetails can fill it in place.
				await handler.RetrieveDetails(new VineyardInfo[] { vineyard }.ToList());
			}

			return vineyard;
		}



		
		private async Task<IList<VineyardInfo>> GetAllFunction(GenericFilterInfo filter, bool details = false)
		{
			IList<VineyardInfo> result;
			if (filter != null) {
				var options = CreateFindOptions(filter);
				// A non-null filter always goes through FindOptions, even when no criterion was
				// added.
				result = await serviceHelper.GetAllWithOptions(dal.Dal, options);
			} else 
			{
				result = await serviceHelper.GetAll(dal.Dal);
			}

			if (details) {
				var handler = new VineyardHandler(dal.Dal);
				// Details are filled on the list that was already read, so the same objects are
				// returned with their details added.
				await handler.RetrieveDetails(result);
			}

			return result;
		}

		private FindOptions CreateFindOptions(GenericFilterInfo filter)
		{
			var find = new FindOptions();
			//liste de base
			IList<IQueryCriterion> baseIqc = new List<IQueryCriterion>();
			//pour les term ou plus
			if (filter.ActiveData.HasValue) {
				// The active flag maps to "O" for true and "N" for false, as in the family
				// service.
				baseIqc.Add(Criteria.In("ACTIVE_XX", filter.ActiveData.Value ? "O" : "N"));
			}
			//VERIF en fonction du nombre de critère dans la liste
			if (baseIqc.Count == 1) {
				find.AddCriterion(baseIqc[0]);
			} else if (baseIqc.Count > 1) {
				find.AddCriterion(Criteria.And(baseIqc));
			}

			return find;
		}


}
