/*
 * Replaces the stored weighing call for one press and marc number with an incoming marc, or
 * deletes it. Import pads the number, may fill a removal instant, drops empty lines and validates.
 * It then reads the existing removal requests and deletes the old requests, details, header and
 * quality criteria. Next it writes a new header, grouped detail rows, one request per line and the
 * quality criteria, then recomputes situation, trip groupings and commitment totals. Remove
 * deletes and recomputes without recreating anything. Initialize must be awaited first, since it
 * loads the flags, default claim and appellation cache.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager;
using Id.Cuverie.Data.Entities.Manager.Planning;
using Id.Cuverie.Data.Entities.Manager.Third;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.Planning;
using Id.Cuverie.Model.Marc;
using Id.Common.Mapping;
using Id.Common.Validation;
using BriroDor.Base;
using Id.Security.Base;

#nullable disable
namespace Id.Cuverie.Info.Business.Marc;

internal class WeighingCallImporter(IDalCuverie dal) : AbstractMarcImporter(dal)
{
	/// <summary>
	/// Read from PLA_DEAUTO. When true, the header always carries the removal date and time, and
	/// requests carry them only for marcs not kept.
	/// </summary>
	private bool autoRemoval;
	/// <summary>
	/// Read from PAR_GESREV. Together with defaultClaim (PAR_CODREV), it lets GetProductClaim
	/// replace the marc's claim line by line.
	/// </summary>
	private bool withProductClaim;
	private string defaultClaim;
	private Id.Common.Tools.ICache<IPrimaryKey<appell>, appell> appellCache;

	/// <summary>
	/// Must be awaited before Import. If it is never called, both flags stay false and no removal
	/// instant or default claim is ever applied.
	/// </summary>
	public async Task Initialize()
	{
		ParametersHelper helper = new ParametersHelper(dal.Dal);
		autoRemoval = await helper.GetBoolParameter("PLA_DEAUTO", "01", false);
		withProductClaim = await helper.GetBoolParameter("PAR_GESREV", "01", false);
		defaultClaim = await helper.GetStringParameter("PAR_CODREV", "01", "");
		appellCache = ManagerFactory.CreateDataCache<appell, IAppellationManager>(dal.Dal);
	}

	public override async Task Import(MarcInfo marc)
	{
		// Padding happens here, before Validate, so the validator looks up the header under the
		// same ten-character key that is stored.
		await AdaptData(marc);
		await Validate(marc);
		Id.Common.Query.FindOptions options = new Id.Common.Query.FindOptions();
		options.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals("CODTIE_TI", marc.Identifier.Press));
		options.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals("NOMARC_PL", marc.Identifier.MarcNumber));
		// Read before DoRemove deletes them, so UpdateData can still recompute the groupings of
		// the trips these old requests belonged to.
		IList<plande> previous = await ManagerFactory.GetManager<IRemovalRequestManager>().GetAllAsync(dal.Dal, options, CancellationToken.None);
		await DoRemove(marc.Identifier.Year, marc.Identifier.Press, marc.Identifier.MarcNumber);
		await ComputeFraction(marc);
		await CreateData(marc);
		await new QualityCriteriaImporter(dal.Dal).Add(marc.Identifier, marc.QualityCriteria);
		await UpdateData(marc, previous);
	}

	private async Task AdaptData(MarcInfo marc)
	{
		// Left-pads to ten characters, e.g. "123" becomes "0000000123". Longer numbers are left
		// unchanged.
		marc.Identifier.MarcNumber = marc.Identifier.MarcNumber.PadLeft(10, '0');
		// A removal instant is derived only with the ALDEREN/PJ specific module present, auto
		// removal on and no instant supplied. WeighingInstant must then have a value.
		if ((await ModulesManager.GetInstance(dal.Tenant)).HasSpecific("ALDEREN", "PJ") && autoRemoval && !marc.RemovalInstant.HasValue)
		{
			marc.RemovalInstant = marc.WeighingInstant.Value;
			tiers thirdDetails = await GetTiers(marc.Identifier.Press);
			if (string.IsNullOrEmpty(thirdDetails.TPSDMA_TI))
			{
				// With no delay set on the press, the default is 16 hours: weighed at 09:30 gives
				// a removal at 01:30 the next day.
				marc.RemovalInstant = marc.RemovalInstant.Value.AddHours(16.0);
			}
			else
			{
				// A delay that StringToTimeSpan cannot turn into a value falls back to the same 16
				// hours.
				TimeSpan? marcRemovalDelay = thirdDetails.TPSDMA_TI.StringToTimeSpan();
				if (!marcRemovalDelay.HasValue)
				{
					marc.RemovalInstant = marc.RemovalInstant.Value.AddHours(16.0);
				}
				else
				{
					marc.RemovalInstant = marc.RemovalInstant.Value.Add(marcRemovalDelay.Value);
				}
			}
		}
		// An unset volume counts as zero. Lines with zero kilos and zero volume are dropped before
		// grouping, so they yield neither detail rows nor pickup requests.
		foreach (MarcDetailInfo det in marc.Details.Where(x => !x.Volume.HasValue))
		{
			det.Volume = 0.0;
		}
		marc.Details = marc.Details.Where(x => x.Kilos != 0 || x.Volume != 0.0).ToList();
	}

	private async Task UpdateData(MarcInfo marc, IList<plande> previous)
	{
		WeighingCallHandler callHandler = new WeighingCallHandler(dal);
		await callHandler.UpdateSituation(marc.Identifier.Press, marc.Identifier.MarcNumber);
		// Tuple equality is by value, so Distinct leaves one entry per press and removal date
		// pair.
		IList<Tuple<string, string>> centerTravels = previous.Select((plande x) => new Tuple<string, string>(x.CODTIE_TI, x.DATENL_PL)).Distinct().ToList();
		Tuple<string, string> current = new Tuple<string, string>(marc.Identifier.Press, MappingTools.ToDateString(marc.RemovalInstant));
		// The new removal date is added so its trip grouping is recomputed too, without repeating
		// a pair already in the list.
		if (!centerTravels.Contains(current))
		{
			centerTravels.Add(current);
		}
		foreach (Tuple<string, string> item in centerTravels)
		{
			await callHandler.UpdateGrouping(item.Item1, item.Item2);
		}
		CommitmentHandler commitmentHandler = new CommitmentHandler(dal.Dal);
		await commitmentHandler.ComputeTotal(marc.Identifier.Year, marc.Identifier.Press);
	}

	private async Task CreateData(MarcInfo marc)
	{
		tiers centre = await GetTiers(marc.Identifier.Press);
		planap header = CreateWeighingCallHeader(marc);
		// Detail rows are one per ranking and origin pair, summing kilos and volume.
		IList<planad> details = marc.Details.GroupBy((MarcDetailInfo det) => new { ranking = det.Ranking, origin = det.Origin }).Select(groups =>
		{
			planad planad = new planad();
			planad.CODTIE_TI = marc.Identifier.Press;
			planad.NOMARC_PL = marc.Identifier.MarcNumber;
			planad.CODAPP_PD = groups.Key.ranking;
			planad.CODFRA_PD = marc.Fraction;
			planad.CODORI_PD = groups.Key.origin;
			planad.NKILOS_PD = groups.Sum((MarcDetailInfo x) => x.Kilos);
			// Volume is never null here, because AdaptData set missing ones to zero. Summing as
			// decimal keeps e.g. 0.1 + 0.2 at exactly 0.3 before the cast back to double.
			planad.VOLUME_PD = (double)groups.Sum((MarcDetailInfo x) => (decimal)x.Volume.Value);
			return planad;
		})
			.ToList();
		decimal totalVolume = 0m;
		IList<plande> requests = new List<plande>();
		// Requests are not grouped: each remaining detail line gives one request, while the detail
		// rows above merge lines.
		foreach (MarcDetailInfo det in marc.Details)
		{
			plande item = new plande();
			item.CODTIE_TI = marc.Identifier.Press;
			item.NOMARC_PL = marc.Identifier.MarcNumber;
			item.CODCRU_CR = marc.Vineyard;
			item.CODCEP_CE = marc.GrapeVariety;
			item.CODREV_RV = await GetProductClaim(marc, det, centre);
			item.CODORI_OG = det.Origin;
			item.CODAPP_AP = det.Ranking;
			item.CODTFR_FT = det.SplitType;
			item.CODSOC_SO = marc.Company.HandleString();
			item.CODSIT_SE = marc.Site.HandleString();
			item.NKILOS_PV = det.Kilos;
			item.VOLUME_PV = det.Volume.Value;
			item.TYPMAR_PL = MappingTools.HandleString(marc.MarcType);
			item.CODCAT_CX = "";
			item.NOTOUR_PV = (marc.Kept.GetValueOrDefault() ? "**" : "");
			item.NUMMVT_MV = "";
			item.CODCIT_CI = "";
			item.ENLEVE_PV = false.BoolToString();
			item.CPRTOP_MV = "";
			item.CODCUV_CU = marc.WineTank.HandleString();
			plande request = item;
			// Kept marcs get no removal date, time or NOENLV_PV even with auto removal, whereas
			// the header still gets the date.
			if (autoRemoval && !marc.Kept.GetValueOrDefault(defaultValue: false))
			{
				request.DATENL_PL = MappingTools.ToDateString(marc.RemovalInstant);
				request.HEUENL_PL = MappingTools.ToTimeString(marc.RemovalInstant);
				request.NOENLV_PV = marc.Identifier.MarcNumber;
			}
			requests.Add(request);
			header.KILTOT_PL += det.Kilos;
			// A missing volume counts as zero in the header total.
			totalVolume += (decimal?)det.Volume ?? 0.0m;
		}
		header.VOLTOT_PL = (double)totalVolume;
		await ManagerFactory.GetManager<IWeighingCallHeaderManager>().CreateAsync(dal.Dal, header);
		await ManagerFactory.GetManager<IWeighingCallDetailsManager>().CreateAllAsync(dal.Dal, details);
		await ManagerFactory.GetManager<IRemovalRequestManager>().CreateAllAsync(dal.Dal, requests);
	}

	/// <summary>
	/// Returns the marc's claim unless three things hold: product claims are managed, the line's
	/// appellation flag REVCHG_AP does not read as true, and the press flag TCIBLE_TI does. In that
	/// case the default claim loaded by Initialize is used.
	/// </summary>
	private async Task<string> GetProductClaim(MarcInfo marc, MarcDetailInfo det, tiers centre)
	{
		string claim = marc.Claim;
		if (withProductClaim && !MappingTools.StringToBool((await appellCache.Get(new AppellationPk
		{
			Code = det.Ranking
		}))?.REVCHG_AP) && MappingTools.StringToBool(centre?.TCIBLE_TI))
		{
			claim = defaultClaim;
		}
		return claim;
	}

	/// <summary>
	/// Throws DataValidationException when no third matches the code, instead of returning null.
	/// </summary>
	private async Task<tiers> GetTiers(string centre)
	{
		return await ManagerFactory.GetManager<IThirdManager>().GetByCode(dal.Dal, new ThirdPk
		{
			Code = centre
		}).GetObjectAsync() ?? throw new DataValidationException("Le tiers " + centre + " n'existe pas");
	}

	private planap CreateWeighingCallHeader(MarcInfo marc)
	{
		// NBMARC_PL is always 1, and the entry and update stamps both take the current time.
		// KILTOT_PL and VOLTOT_PL are filled later by CreateData.
		planap header = new planap
		{
			CODTIE_TI = marc.Identifier.Press,
			NOMARC_PL = marc.Identifier.MarcNumber,
			DATPES_PL = MappingTools.ToDateString(marc.WeighingInstant),
			HEUPES_PL = MappingTools.ToTimeString(marc.WeighingInstant),
			NBMARC_PL = 1,
			CODCRU_CR = marc.Vineyard,
			CODCEP_CE = marc.GrapeVariety,
			CODREV_RV = marc.Claim,
			CODSIT_SE = marc.Site,
			TYPMAR_PL = MappingTools.HandleString(marc.MarcType),
			CONSER_PL = MappingTools.BoolToString(marc.Kept.GetValueOrDefault()),
			DATSAI_PL = MappingTools.ToDateString(DateTime.Now),
			HEUSAI_PL = MappingTools.ToTimeString(DateTime.Now),
			OBSERV_PL = MappingTools.HandleString(marc.Observations),
			CODSOC_SO = MappingTools.HandleString(marc.Company),
			CODUTI_UT = LoginValidation.GetCurrentUserCode(),
			DATMAJ_XX = MappingTools.ToDateString(DateTime.Now),
			HEUMAJ_XX = MappingTools.ToTimeString(DateTime.Now),
			CODCUV_CU = MappingTools.HandleString(marc.WineTank)
		};
		if (autoRemoval)
		{
			header.DATENL_PL = MappingTools.ToDateString(marc.RemovalInstant);
			header.HEUENL_PL = MappingTools.ToTimeString(marc.RemovalInstant);
		}
		return header;
	}

	/// <summary>
	/// Deletes the requests, detail rows and header matching the press and padded number, then the
	/// marc's quality criteria.
	/// </summary>
	private async Task DoRemove(string annee, string centre, string numeroMarc)
	{
		Id.Common.Query.FindOptions option = new Id.Common.Query.FindOptions();
		option.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals("CODTIE_TI", centre));
		option.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals("NOMARC_PL", numeroMarc.PadLeft(10, '0')));
		ManagerFactory.GetManager<IRemovalRequestManager>().DeleteAll(dal.Dal, option);
		ManagerFactory.GetManager<IWeighingCallDetailsManager>().DeleteAll(dal.Dal, option);
		ManagerFactory.GetManager<IWeighingCallHeaderManager>().DeleteAll(dal.Dal, option);
		await new QualityCriteriaImporter(dal.Dal).Remove(new MarcIdentifierInfo
		{
			Year = annee,
			Press = centre,
			MarcNumber = numeroMarc
		});
	}

	protected override IAsyncValidator<MarcInfo> CreateValidator()
	{
		return new WeighingCallMarcInfoValidator(dal);
	}

	/// <summary>
	/// Follows the same deletion path as Import, but only the groupings of trips found in the old
	/// requests are recomputed, since no new removal date exists.
	/// </summary>
	public override async Task Remove(MarcIdentifierInfo marcId)
	{
		marcId.MarcNumber = marcId.MarcNumber.PadLeft(10, '0');
		await ValidateDeletion(marcId);
		Id.Common.Query.FindOptions options = new Id.Common.Query.FindOptions();
		options.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals("CODTIE_TI", marcId.Press));
		options.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals("NOMARC_PL", marcId.MarcNumber));
		IList<plande> previous = await ManagerFactory.GetManager<IRemovalRequestManager>().GetAllAsync(dal.Dal, options);
		await DoRemove(marcId.Year, marcId.Press, marcId.MarcNumber);
		WeighingCallHandler callHandler = new WeighingCallHandler(dal);
		IList<Tuple<string, string>> centerTravels = previous.Select((plande x) => new Tuple<string, string>(x.CODTIE_TI, x.DATENL_PL)).Distinct().ToList();
		foreach (Tuple<string, string> item in centerTravels)
		{
			await callHandler.UpdateGrouping(item.Item1, item.Item2);
		}
		CommitmentHandler commitmentHandler = new CommitmentHandler(dal.Dal);
		await commitmentHandler.ComputeTotal(marcId.Year, marcId.Press);
	}

	protected override IAsyncValidator<MarcIdentifierInfo> CreateDeletionValidator()
	{
		// Deletion is checked against the plain DAL, refusing marcs whose header shows volume
		// being removed or already removed.
		return new RemoveWeighingCallValidator(dal.Dal);
	}
}
