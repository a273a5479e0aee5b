/*
 * Reads splittings (fraction records) as SplittingInfo through a ReadingServiceHelper, either all
 * of them or one by code. When the details flag is set, MarcHandler fills in their split types
 * after the read, so the base query is the same whatever the flag.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Marc;
using Id.Cuverie.Model.Marc;
using Id.Cuverie.Services.Marc;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Impl.Marc
{
	[ApiController]
	[Route("SplittingServices")]
	[ApiExplorerSettings(GroupName = "Marc")]
	public class SplittingServices : ControllerBase, ISplittingServices
	{
		private IDalCuverie dal;

		public SplittingServices(IDalCuverie dal)
		{
			this.dal = dal;
		}

		#region Find

		[HttpGet]
		[Route("{details?}/")]
		public async Task<IList<SplittingInfo>> GetAll(bool details = false)
		{
			IList<SplittingInfo> result = await DoGetAll();

			if (details)
			{
				// Population runs once over the whole list after the read; with details false, the
				// split types stay as the read returned them.
				await new MarcHandler(dal).PopulateWithSplitTypes(result);
			}

			return result;
		}

		private async Task<IList<SplittingInfo>> DoGetAll()
		{
			ReadingServiceHelper<SplittingInfo, fraction, uint> metier =
				new ReadingServiceHelper<SplittingInfo, fraction, uint>();
			return await metier.GetAll(dal.Dal);
		}

		[HttpGet]
		[Route("{id}/{details?}/")]
		public async Task<SplittingInfo> Get(string id, bool details = false)
		{
			ReadingServiceHelper<SplittingInfo, fraction, uint> metier =
				new ReadingServiceHelper<SplittingInfo, fraction, uint>();
			SplittingInfo? result = await metier.GetByCode(dal.Dal, new SplittingKey() { Code = id });
			if (result == null)
			{
				throw new Common.Exceptions.Data.DataNotFoundException();
			}

			if (details)
			{
				// The single result is wrapped in an array so that it can use the same list-based
				// population as GetAll.
				await new MarcHandler(dal).PopulateWithSplitTypes(new[] { result });
			}

			return result;
		}

		#endregion
	}
}
