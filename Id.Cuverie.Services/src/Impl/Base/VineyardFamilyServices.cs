/*
 * Read-only HTTP access to vineyard families. Records are read through a ReadingServiceHelper that
 * maps famcru rows to VineyardFamilyInfo, keyed by uint. The plain list and the POSTed filter both
 * go through GetAllFunction. That method reads everything when there is no filter, and otherwise
 * turns the filter into FindOptions with an ACTIVE_XX criterion.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Base;
using Id.Cuverie.Model.Base;
using Id.Cuverie.Model.Common;
using Id.Cuverie.Services.Base;
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Id.Service.Base;
using Id.Service.Impl.Base;

using Microsoft.AspNetCore.Mvc;

using Swashbuckle.AspNetCore.Annotations;

namespace Id.Cuverie.Services.Impl.Base;


[ApiController]
[Route("VineyardFamilyServices")]
[ApiExplorerSettings(GroupName="Vineyard")]
public class  VineyardFamilyServices : ControllerBase, IVineyardFamilyServices  {

		/// <summary>
		/// The helper is created once per controller instance in the constructor and is used by
		/// every action.
		/// </summary>
		private ReadingServiceHelper<VineyardFamilyInfo, famcru, uint> serviceHelper;
		private IDalCuverie dal;

		public VineyardFamilyServices(IDalCuverie dal)
		{
			this.dal = dal;
			serviceHelper = new ReadingServiceHelper<VineyardFamilyInfo, famcru, uint>(); 
		}

		[HttpGet, Route("vineyardfamily/")]
		public async Task<IList<VineyardFamilyInfo>> GetAll()
		{
			return await GetAllFunction(null);
		}

		[HttpPost, Route("vineyardfamily/")]
		public async Task<IList<VineyardFamilyInfo>> GetAllWithFilter(VineyardFamilyFilterModel filter)
		{
			// A null inner filter goes to the same unfiltered path as GetAll.
			return await GetAllFunction(filter.filter);
		}


		/// <param name="id">Item id</param>
		[HttpGet, Route("vineyardfamily/{id}/")]
		public async Task<VineyardFamilyInfo> Get(string id)
		{
			var infos = await serviceHelper.GetByCode(dal.Dal, new VineyardFamilyKey { Code = id });
			// An unknown code raises DataNotFoundException instead of returning null.
			if (infos == null) {
				throw new DataNotFoundException("Aucune famille de cru n'existe pour le code " + id);
			}

			return infos;
		}

		
		private async Task<IList<VineyardFamilyInfo>> GetAllFunction(GenericFilterInfo filter)
		{
			if (filter != null) {
				// Options are built even when ActiveData is unset. In that case the FindOptions
				// object carries no criterion at all.
				var options = CreateFindOptions(filter);
				return await serviceHelper.GetAllWithOptions(dal.Dal, options);
			} else 
			{
				return await serviceHelper.GetAll(dal.Dal);
			}
		}

		private FindOptions CreateFindOptions(GenericFilterInfo filter)
		{
			var find = new FindOptions(); 
			IList<IQueryCriterion> baseIqc = new List<IQueryCriterion>();
			//pour les term ou plus
			if (filter.ActiveData.HasValue) {
				// The active flag maps to "O" for true and "N" for false. For example,
				// ActiveData=false gives ACTIVE_XX in ("N").
				baseIqc.Add(Criteria.In("ACTIVE_XX", filter.ActiveData.Value ? "O" : "N"));
			}
			//VERIF en fonction du nombre de critère dans la liste
			if (baseIqc.Count == 1) {
				// A single criterion is added as is. Several criteria are wrapped in one And.
				find.AddCriterion(baseIqc[0]);
			} else if (baseIqc.Count > 1) {
				find.AddCriterion(Criteria.And(baseIqc));
			}

			return find;
		}


}
