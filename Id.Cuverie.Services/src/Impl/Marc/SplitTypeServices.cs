/*
 * Reads split types (fractyp records) as SplitTypeInfo through a generic ReadingServiceHelper
 * keyed by uint. It can return all of them, a filtered list, or one by code. Both list endpoints
 * go through DoGetAll, which builds FindOptions only when a filter is supplied.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Marc;
using Id.Cuverie.Model.Common;
using Id.Cuverie.Model.Marc;
using Id.Cuverie.Services.Marc;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Impl.Marc
{
	[ApiController]
	[Route("SplitTypeServices")]
	[ApiExplorerSettings(GroupName = "Marc")]
	public class SplitTypeServices : ControllerBase, ISplitTypeServices
	{
		private IDalCuverie dal;

		public SplitTypeServices(IDalCuverie dal)
		{
			this.dal = dal;
		}

		#region Find

		[HttpGet]
		[Route("")]
		public async Task<IList<SplitTypeInfo>> GetAll()
		{
			return await DoGetAll();
		}

		[HttpPost]
		[Route("find/")]
		public async Task<IList<SplitTypeInfo>> GetAllWithFilter(SplitTypeFilterModel filter)
		{
			return await DoGetAll(filter.filter);
		}

		/// <summary>
		/// A null filter reads every row. A non-null filter whose ActiveData is unset still goes
		/// through GetAllWithOptions, but with an empty options object.
		/// </summary>
		private async Task<IList<SplitTypeInfo>> DoGetAll(GenericFilterInfo? filter = null)
		{
			ReadingServiceHelper<SplitTypeInfo, fractyp, uint> metier =
				new ReadingServiceHelper<SplitTypeInfo, fractyp, uint>();

			if (filter != null)
			{
				FindOptions options = CreateFindOptions(filter);
				return await metier.GetAllWithOptions(dal.Dal, options);
			}

			return await metier.GetAll(dal.Dal);
		}

		private FindOptions CreateFindOptions(GenericFilterInfo filter)
		{
			FindOptions options = new FindOptions();

			if (filter.ActiveData.HasValue)
			{
				// True maps to "O" and false to "N" on the ACTIVE_XX column, expressed as a
				// one-value IN criterion.
				options.AddCriterion(Criteria.In("ACTIVE_XX", filter.ActiveData.Value ? "O" : "N"));
			}

			return options;
		}

		[HttpGet]
		[Route("{id}/")]
		public async Task<SplitTypeInfo> Get(string id)
		{
			ReadingServiceHelper<SplitTypeInfo, fractyp, uint> metier =
				new ReadingServiceHelper<SplitTypeInfo, fractyp, uint>();
			SplitTypeInfo? result = await metier.GetByCode(dal.Dal, new SplitTypeKey() { Code = id });
			// A code that matches nothing is turned into a DataNotFoundException rather than a
			// null response.
			if (result == null)
			{
				throw new Common.Exceptions.Data.DataNotFoundException();
			}
			return result;
		}

		#endregion
	}
}
