/*
 * Links tracking devices to cisterns and turns device position reports into cistern locations.
 * LinkDeviceCistern validates the request, removes every link that uses the device or the cistern,
 * and stores the new link. UnlinkDevice removes the device's links. AddTracking stores each
 * reported position under the linked cistern, hands the newest one on as the current location when
 * it is later than the stored one, and then fills in the positions of nearby activities that have
 * none. One 20-minute interval both widens the search windows and limits how far in time a
 * position may be from an activity.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Cistern;
using Id.Service.WebApiCore.Hosting;
using Id.Common.Condition;
using Id.Common.Data.Modeles;
using Id.Common.Extensions;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Validation;
using BriroDor.Validation;
using System.Linq.Expressions;
using Id.Cuverie.Data.Entities.Manager.Site;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Id.Common.Mediator;
using Id.Service.Helpers;
using System.Threading.Tasks;

namespace Id.Cuverie.Info.Business.Cistern;

public class DeviceTrackingWorker
{
	/// <summary>
	/// Holds the earliest and latest times of a batch. The string constructor needs both texts to
	/// parse as dates, because it reads Value directly.
	/// </summary>
	private class DatesRange
	{
		public DateTime StartDate { get; set; }
		public DateTime EndDate { get; set; }
		public DatesRange(DateTime start, DateTime end)
		{
			StartDate = start;
			EndDate = end;
		}
		public DatesRange(string start, string end)
		{
			StartDate = MappingTools.MakeDateTime(start).Value;
			EndDate = MappingTools.MakeDateTime(end).Value;
		}
	}

	/// <summary>
	/// Used in minutes, both to widen query windows on each side and as the largest gap allowed
	/// when matching a position to an activity.
	/// </summary>
	private static int LocationsLookupInterval = 20;

	private IDalCuverie dal;
	private QueuedHostedService queueService;
	private IMediator mediator;

	/// <summary>
	/// queueService and mediator are only passed on to CisternTrackingWorker when a newer current
	/// location is recorded.
	/// </summary>
	public DeviceTrackingWorker(IDalCuverie dal, QueuedHostedService queueService = null, IMediator mediator = null)
	{
		this.dal = dal;
		this.queueService = queueService;
		this.mediator = mediator;
	}

    public async Task LinkDeviceCistern(LinkDeviceModel model)
    {
		await ValidateLink(model);

		var manager = ManagerFactory.GetManager<IDeviceCisternLinkManager>();

		var findOptions = new FindOptions();
		// Deleting on either key means that, after this call, neither the device nor the cistern
		// appears in any link except the new one.
		findOptions.AddCriterion(Criteria.Or(
			Criteria.Equals(DevcitFields.DEVICE_XX, model.DeviceId),
			Criteria.Equals(DevcitFields.CODCIT_CI, model.CisternId)
		));
		await manager.DeleteAllAsync(dal.Dal, findOptions);

		var link = new devcit()
		{
			DEVICE_XX = model.DeviceId,
			CODCIT_CI = model.CisternId,
			CODSIT_SE = MappingTools.HandleString(model.TargetSite),
		};
		await manager.CreateAsync(dal.Dal, link);
    }

	private async Task ValidateLink(LinkDeviceModel model)
	{
		var validation = new ValidationResult();
		// All checks add to one ValidationResult, so the caller gets every failure together in a
		// single DataValidationException.
		Validation.Check(validation, Conditions.IsRequired<string>(), () => model.DeviceId, "L'identifiant matériel est obligatoire");
		Validation.Check(validation, Conditions.IsRequired<string>(), () => model.CisternId, "L'identifiant citerne est obligatoire");
		await Validation.CheckAsync(validation, new DataExistsCondition<citerne>(dal.Dal),
			new CisternPk() { Code = model.CisternId }, "CisternId", "La citerne n'existe pas");
		// The target site is optional and is checked against stored sites only when it is given.
		if (!string.IsNullOrEmpty(model.TargetSite))
		{
			await Validation.CheckAsync(validation, new DataExistsCondition<site>(dal.Dal),
				new SitePk() { Code = model.TargetSite }, "TargetSite", "Le site n'existe pas");
		}
		if (!validation.IsValid)
		{
			throw new DataValidationException(validation);
		}
	}

	public async Task UnlinkDevice(string deviceId)
	{
		var manager = ManagerFactory.GetManager<IDeviceCisternLinkManager>();
		var findOptions = new FindOptions();
		findOptions.AddCriterion(
			Criteria.Equals(DevcitFields.DEVICE_XX, deviceId)
		);
		await manager.DeleteAllAsync(dal.Dal, findOptions);
	}

	public async Task AddTracking(string deviceId, IList<DevicePosition> positions)
	{
		var devcitManager = ManagerFactory.GetManager<IDeviceCisternLinkManager>();
		// The link is looked up by device. Positions from a device that is linked to no cistern
		// are dropped without being stored.
		var link = await devcitManager.GetByCode(dal.Dal, new DeviceCisternPk() { Code = deviceId }).GetObjectAsync();
		if (link == null)
		{
			return;
		}

		var manager = ManagerFactory.GetManager<IDeviceTrackingManager>();

		IList<devpos> items = new List<devpos>();
		foreach (var pos in positions)
		{
			var devpos = new devpos()
			{
				DEVICE_XX = deviceId,
				CODCIT_CI = link.CODCIT_CI,
				POSITX_MC = pos.PositionX,
				POSITY_MC = pos.PositionY,
				DHRLOC_MC = pos.Timestamp
			};
			items.Add(devpos);
		}
		// Positions are stored first, so the activity matching at the end can find them through
		// its query on stored positions.
		await manager.CreateAllAsync(dal.Dal, items);

		await SetCurrentTracking(link, positions);

		// Positions must not be empty, because First here and in SetCurrentTracking would throw.
		// For example, reports from 10:00 to 10:30 give a search window of 09:40 to 10:50.
		var dates = positions
				.GroupBy(pos => true)
				.Select(grp => new DatesRange(
					grp.Min(p => p.Timestamp), grp.Max(p => p.Timestamp)))
				.First();

		await CompleteCisternActivitiesPositions(link.CODCIT_CI,
			dates.StartDate.AddMinutes(-LocationsLookupInterval),
			dates.EndDate.AddMinutes(LocationsLookupInterval));
	}

	private async Task SetCurrentTracking(devcit link, IList<DevicePosition> positions)
	{
		var lastPos = positions.OrderByDescending(x => x.Timestamp).First();

		var findOptions = new FindOptions();
		findOptions.AddCriterion(Criteria.Equals(MclocaFields.CODCIT_CI, link.CODCIT_CI));
		var localisation =
			await ManagerFactory.GetManager<ICisternTrackingManager>()
				.GetQuery(dal.Dal, findOptions).FirstOrDefaultAsync();

		// The current location only moves forward. A batch whose newest timestamp is not later
		// than the stored one leaves it unchanged.
		if (localisation == null || localisation.DHRLOC_MC.CompareTo(lastPos.Timestamp) < 0)
		{
			var model = new CisternTrackingSubmitInfo
			{
				CodeCiterne = link.CODCIT_CI,
				PositionX = lastPos.PositionX,
				PositionY = lastPos.PositionY,
				DateHeure = lastPos.Timestamp,
				SiteDestination = link.CODSIT_SE,
			};
			var worker = new CisternTrackingWorker(dal, queueService, mediator);
			await worker.AddTracking(model);
		}
	}

	public async Task CompleteCisternActivitiesPositions(string cisternId, DateTime? startDate = null, DateTime? endDate = null)
	{
		var findOptions = new FindOptions();
		findOptions.AddCriterion(Criteria.Equals(MobcitFields.CODCIT_CI, cisternId));
		// Zero X and Y select only activities that have no position yet, so positioned activities
		// are never overwritten.
		findOptions.AddCriterion(Criteria.Equals(MobcitFields.POSITX_MC, 0));
		findOptions.AddCriterion(Criteria.Equals(MobcitFields.POSITY_MC, 0));
		if (startDate != null)
		{
			findOptions.AddCriterion(Criteria.GreaterOrEquals(MobcitFields.DATEVE_MC, MappingTools.ToDateString(startDate)));
		}
		if (endDate != null)
		{
			findOptions.AddCriterion(Criteria.LessOrEquals(MobcitFields.DATEVE_MC, MappingTools.ToDateString(endDate)));
		}

		var activitiesManager = ManagerFactory.GetManager<ICisternActivityManager>();
		var activities = await activitiesManager.GetAllAsync(dal.Dal, findOptions);
		if (activities == null || activities.Count == 0)
		{
			return;
		}

		// Minimum and maximum are taken over the concatenated date and time strings, which are
		// compared as text, and the results are then parsed into dates.
		var dates = activities
				.GroupBy(act => true)
				.Select(grp => new DatesRange(
					grp.Min(a => a.DATEVE_MC + a.HEUEVE_MC),
					grp.Max(a => a.DATEVE_MC + a.HEUEVE_MC)))
				.First();

		findOptions = new FindOptions();
		findOptions.AddCriterion(Criteria.Equals(DevposFields.CODCIT_CI, cisternId));
		// Positions are loaded once for the whole span of the activities, widened by the interval
		// on each side, rather than once per activity.
		findOptions.AddCriterion(Criteria.GreaterOrEquals(DevposFields.DHRLOC_MC, dates.StartDate.AddMinutes(-LocationsLookupInterval)));
		findOptions.AddCriterion(Criteria.LessOrEquals(DevposFields.DHRLOC_MC, dates.EndDate.AddMinutes(LocationsLookupInterval)));
		var positions = await ManagerFactory.GetManager<IDeviceTrackingManager>().GetAllAsync(dal.Dal, findOptions);
		if (positions == null || positions.Count == 0)
		{
			return;
		}

		foreach (var activity in activities)
		{
			var dateTime = MappingTools.MakeDateTime(activity.DATEVE_MC + activity.HEUEVE_MC);
			if (dateTime != null)
			{
				var position = GetCloserInTime(positions, dateTime.Value);
				// The nearest position is used only if it is within the interval. For example, an
				// activity at 10:12 with its nearest position at 10:05 is 7 minutes away, so it
				// takes that position; a 25-minute gap leaves the activity unchanged.
				if (position != null && Math.Abs((position.DHRLOC_MC - dateTime.Value).TotalMinutes) <= LocationsLookupInterval)
				{
					activity.POSITX_MC = position.POSITX_MC;
					activity.POSITY_MC = position.POSITY_MC;
					await activitiesManager.UpdateAsync(dal.Dal, activity);
				}
			}
		}
	}

	/// <summary>
	/// Callers pass a non-empty list, so First always finds a position. OrderBy is stable, so on a
	/// tie the earlier entry in the list wins.
	/// </summary>
	private devpos GetCloserInTime(IList<devpos> positions, DateTime dateTime)
	{
		return positions.OrderBy(pos => Math.Abs((pos.DHRLOC_MC - dateTime).TotalMilliseconds)).First();
	}
}
