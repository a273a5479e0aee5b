/*
 * Answers whether a workflow profile may modify a data type. It reads a DataRights table cached
 * for the tenant and rebuilds that table from the database when the cached entry is missing or
 * expired.
 */
using CalreRex.Data.Entities;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Tools;
using Id.Service.Cache;
using System;
using System.Threading.Tasks;
using ZiggyCreatures.Caching.Fusion;

namespace CalreRex.Info.Business.HarvestFollowUp.Common
{
	public class DataRightsHandler
	{
		private IDalApports dal;

		public DataRightsHandler(IDalApports dal)
		{
			this.dal = dal;
		}

		public async Task<bool> IsModificationGranted(WorkflowStep profile, DataType dataType)
		{
			var rights = await GetRights();

			return rights[profile][dataType];
		}

		private async Task<DataRights> GetRights()
		{
			// Entries live five minutes, so a rights change in the database can take that long to
			// apply.
			return await Caches.GetCache(dal.Tenant).GetOrSetAsync(
				"DataRights",
				async _ => await LoadDataRights(),
				new FusionCacheEntryOptions(TimeSpan.FromMinutes(5)));
		}

		private async Task<DataRights> LoadDataRights()
		{
			var rights = new DataRights();
			await rights.Initialize(dal);
			return rights;
		}
	}
}
