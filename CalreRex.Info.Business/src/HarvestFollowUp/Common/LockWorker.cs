/*
 * Reads, writes and deletes the lock record kept per date and harvest team. A write validates
 * first, then either updates the stored record or creates a new one. A read falls back to an
 * all-unlocked default when no record exists, so callers always receive lock information.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;
using Id.Common.Query.Filters;
using Id.Common.Validation;
using BriroDor.Base;
using System;
using System.Threading.Tasks;
using static BriroDor.Base.ManagerFactory;

namespace CalreRex.Info.Business.HarvestFollowUp.Common
{
	public class LockWorker
	{
		private IDalApports dal;

		public LockWorker(IDalApports dal)
		{
			this.dal = dal;
		}

		public async Task SetLockInformations(HarvestFollowUpLockInfo lockInfo)
		{
			// Throws DataValidationException, before the lock is read or written, when the date is
			// missing or the team is unknown.
			await ValidateLock(lockInfo);
			var dataLock = await GetCurrentLock(lockInfo.Date.ToDateOnly(), lockInfo.HarvestTeam);
			// When a record exists, the mapping updates it in place through UpdateMappingContext.
			// Otherwise a new entity is mapped. CreateOrUpdateAsync then saves whichever one
			// results.
			var newLock = MapperFacade.Map<HarvestFollowUpLockInfo, Data.Entities.Model.pmcublq>(lockInfo, dataLock == null ? null : new UpdateMappingContext<Data.Entities.Model.pmcublq>(dataLock));
			await GetManager<IHarvestFollowUpLockManager>().CreateOrUpdateAsync(dal.Dal, newLock);
		}

		private async Task ValidateLock(HarvestFollowUpLockInfo lockInfo)
		{
			var val = new HarvestFollowUpLockValidator(dal);
			var res = new ValidationResult();
			await val.Validate(lockInfo, res);
			if (!res.IsValid)
				throw new DataValidationException(res);
		}

		public async Task<HarvestFollowUpLockInfo> GetLockInformations(DateOnly date, string harvestTeam)
		{
			var dataLock = await GetCurrentLock(date, harvestTeam);
			if (dataLock == null)
				return GetDefaultLockInformations(date, harvestTeam);

			return MapperFacade.Map<Data.Entities.Model.pmcublq, HarvestFollowUpLockInfo>(dataLock);
		}

		private HarvestFollowUpLockInfo GetDefaultLockInformations(DateOnly date, string harvestTeam)
		{
			// The default is dated at midnight with both lock flags false, so nothing counts as
			// locked until a record is saved.
			return new HarvestFollowUpLockInfo { Date = date.ToDateTime(TimeOnly.MinValue), HarvestTeam = harvestTeam, PalettesDataLocked = false, WeightInformationsLocked = false };
		}

		private async Task<Data.Entities.Model.pmcublq> GetCurrentLock(DateOnly date, string harvestTeam)
		{
			var pk = new HarvestFollowUpLockPk() { Date = date, HarvestTeam = harvestTeam };
			return await GetManager<IHarvestFollowUpLockManager>().GetByCode(dal.Dal, pk).GetObjectAsync();
		}

		public async Task DeleteLockInformations(DateOnly date, string harvestTeam)
		{
			var manager = GetManager<IHarvestFollowUpLockManager>();
			var pk = new HarvestFollowUpLockPk() { Date = date, HarvestTeam = harvestTeam };
			var dataLock = await manager.GetByCode(dal.Dal, pk).GetObjectAsync();
			// Deleting a lock that does not exist does nothing.
			if (dataLock != null)
				await manager.DeleteAsync(dal.Dal, dataLock);
		}
	}
}
