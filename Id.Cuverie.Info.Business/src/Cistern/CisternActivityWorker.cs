/*
 * Creates, replaces and deletes cistern activity rows, and builds query options for searching
 * them. Each write first runs CisternActivityInfoValidator, which throws DataValidationException
 * on failure. It then maps the CisternActivityInfo to a mobcit entity and passes it to the cistern
 * activity manager with the shared dal. An update deletes all rows that match the old key and then
 * creates a fresh row, so validation runs before the delete. Day entries also need an event whose
 * category is J, F or W.
 */
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Validation;
using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Cistern;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Cistern;

public class CisternActivityWorker
{
	private readonly ILanteNiaDal dal;

	private readonly ICisternActivityManager cisternActivityManager;

	public CisternActivityWorker(ILanteNiaDal dal)
	{
		this.dal = dal;
		// The manager comes from ManagerFactory, not from the constructor, and every call on it
		// receives the dal supplied here.
		cisternActivityManager = ManagerFactory.GetManager<ICisternActivityManager>();
	}

	/// <summary>
	/// Unless forceHours is true, the hour is overwritten with the current local time as four
	/// digits, so 14:05 becomes "1405". With forceHours the caller's hour is kept.
	/// </summary>
	public async Task CreateCisternActivity(CisternActivityInfo cisternActivity, bool forceHours = false)
	{
		if (!forceHours && cisternActivity != null)
		{
			cisternActivity.Hour = DateTime.Now.ToString("HHmm");
		}
		await ValidateCisternActivity(cisternActivity);
		mobcit obj = MapperFacade.Map<CisternActivityInfo, mobcit>(cisternActivity);
		await cisternActivityManager.CreateAsync(dal, obj);
	}

	/// <summary>
	/// The general activity validation runs first and throws on its own failures, so the category
	/// check below is reached only for an otherwise valid entry.
	/// </summary>
	private async Task ValidateCisternDay(CisternActivityInfo cisternActivity)
	{
		ValidationResult result = new ValidationResult();
		await ValidateCisternActivity(cisternActivity);
		if (!string.IsNullOrEmpty(cisternActivity?.EventCode))
		{
			CisternEventInfo eventInfo = MapperFacade.Map<mceven, CisternEventInfo>(await ManagerFactory.GetManager<ICisternEventManager>().GetByCode(dal, new CisternEventPk
			{
				Code = cisternActivity?.EventCode
			}).GetObjectAsync());
			// The event looked up by code must have category J, F or W. Any other category, or a
			// null mapped event, adds a failure, and the method then throws.
			if (!new string[3] { "J", "F", "W" }.Any((string x) => eventInfo?.Categorie == x))
			{
				result.AddFailure(new ValidationFailure("Categorie", eventInfo?.Categorie, "L'événement ne correspond pas à un début ou fin de journée"));
			}
		}
		if (!result.IsValid)
		{
			throw new DataValidationException(result);
		}
	}

	/// <summary>
	/// Day entries keep the caller's hour; unlike CreateCisternActivity, this method stamps no
	/// current time.
	/// </summary>
	public async Task CreateCisternDay(CisternActivityInfo cisternActivity)
	{
		await ValidateCisternDay(cisternActivity);
		// For a day entry, ShippingPlan and Third are blanked, TempsRetard is zeroed and Driver
		// takes the cistern code.
		cisternActivity.ShippingPlan = "";
		cisternActivity.Third = "";
		cisternActivity.TempsRetard = 0;
		cisternActivity.Driver = cisternActivity.CodeCiterne;
		mobcit obj = MapperFacade.Map<CisternActivityInfo, mobcit>(cisternActivity);
		await cisternActivityManager.CreateAsync(dal, obj);
	}

	/// <summary>
	/// An update validates the new entry, deletes every row matching the old key and then creates
	/// the new entry. If the create itself fails, the old rows are already gone.
	/// </summary>
	public async Task UpdateCisternActivity(CisternActivityKeyInfo key, CisternActivityInfo cisternActivity, bool forceHours = false)
	{
		if (!forceHours && cisternActivity != null)
		{
			cisternActivity.Hour = DateTime.Now.ToString("HHmm");
		}
		await ValidateCisternActivity(cisternActivity);
		// Validation has already passed at this point, so invalid input leaves the old rows in
		// place. DeleteAllAsync removes every row that matches the key.
		await cisternActivityManager.DeleteAllAsync(dal, CreateCisternActivityFindOptions(key));
		// forceHours is true because the hour was already stamped above. The create validates
		// again before inserting.
		await CreateCisternActivity(cisternActivity, true);
	}

	public async Task UpdateCisternDay(CisternActivityKeyInfo key, CisternActivityInfo cisternActivity)
	{
		await ValidateCisternDay(cisternActivity);
		await cisternActivityManager.DeleteAllAsync(dal, CreateCisternActivityFindOptions(key));
		await CreateCisternDay(cisternActivity);
	}

	public async Task DeleteCisternActivity(CisternActivityKeyInfo key)
	{
		await cisternActivityManager.DeleteAllAsync(dal, CreateCisternActivityFindOptions(key));
	}

	/// <summary>
	/// Adds one equality criterion for each of the six key columns, with each key value first
	/// passed through MappingTools.HandleString.
	/// </summary>
	private FindOptions CreateCisternActivityFindOptions(CisternActivityKeyInfo obj)
	{
		FindOptions findOptions = new FindOptions();
		findOptions.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals("CODCHA_CF", MappingTools.HandleString(obj.Driver)));
		findOptions.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals("NUMMVT_MV", MappingTools.HandleString(obj.ShippingPlan)));
		findOptions.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals("CODTIE_TI", MappingTools.HandleString(obj.Third)));
		findOptions.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals("DATEVE_MC", MappingTools.HandleString(obj.Date)));
		findOptions.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals("HEUEVE_MC", MappingTools.HandleString(obj.Hour)));
		findOptions.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals("CODEVE_EV", MappingTools.HandleString(obj.EventCode)));
		return findOptions;
	}

	private async Task ValidateCisternActivity(CisternActivityInfo cisternActivity)
	{
		ValidationResult result = new ValidationResult();
		CisternActivityInfoValidator cisternActivityInfoValidator = new CisternActivityInfoValidator(dal);
		await cisternActivityInfoValidator.Validate(cisternActivity, result);
		if (!result.IsValid)
		{
			throw new DataValidationException(result);
		}
	}

	/// <summary>
	/// Each non-null filter field adds one criterion, and a null field adds nothing.
	/// </summary>
	public FindOptions CreateFindOptions(CisternActivityFilterInfo filter)
	{
		FindOptions findOptions = new FindOptions();
		IList<Id.Common.Query.Criteria.IQueryCriterion> list = new List<Id.Common.Query.Criteria.IQueryCriterion>();
		if (filter.CodeChauffeur != null)
		{
			list.Add(Id.Common.Query.Criteria.Criteria.Equals("CODCHA_CF", filter.CodeChauffeur));
		}
		if (filter.CodeCiterne != null)
		{
			list.Add(Id.Common.Query.Criteria.Criteria.Equals("CODCIT_CI", filter.CodeCiterne));
		}
		if (filter.CodePlan != null)
		{
			list.Add(Id.Common.Query.Criteria.Criteria.Equals("NUMMVT_MV", filter.CodePlan));
		}
		if (filter.CodeTiers != null)
		{
			list.Add(Id.Common.Query.Criteria.Criteria.Equals("CODTIE_TI", filter.CodeTiers));
		}
		if (filter.CodeEvent != null)
		{
			list.Add(Id.Common.Query.Criteria.Criteria.Equals("CODEVE_EV", filter.CodeEvent));
		}
		// With both dates, DATEVE_MC must fall in an inclusive range. With only one date, it must
		// match exactly: DateDebut alone gives DATEVE_MC = DateDebut.
		if (filter.DateDebut != null && filter.DateFin != null)
		{
			list.Add(Id.Common.Query.Criteria.Criteria.GreaterOrEquals("DATEVE_MC", filter.DateDebut));
			list.Add(Id.Common.Query.Criteria.Criteria.LessOrEquals("DATEVE_MC", filter.DateFin));
		}
		else
		{
			if (filter.DateDebut != null)
			{
				list.Add(Id.Common.Query.Criteria.Criteria.Equals("DATEVE_MC", filter.DateDebut));
			}
			if (filter.DateFin != null)
			{
				list.Add(Id.Common.Query.Criteria.Criteria.Equals("DATEVE_MC", filter.DateFin));
			}
		}
		// A single criterion is added as it is and several are wrapped in one And. An empty list
		// leaves the options with no criterion.
		if (list.Count == 1)
		{
			findOptions.AddCriterion(list[0]);
		}
		else if (list.Count > 1)
		{
			findOptions.AddCriterion(Id.Common.Query.Criteria.Criteria.And(list));
		}
		return findOptions;
	}
}
