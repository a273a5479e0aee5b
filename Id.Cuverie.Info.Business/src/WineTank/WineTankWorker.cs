/*
 * Reads wine tanks (cuve records) as WineTankInfo objects on top of BasicDataReader, limiting list
 * queries and single-item access to the sites that SiteRightsEvaluator allows. When WithAbacus is
 * set, loaded tanks also receive their abacus rows, mapped to AbacusInfo. They also get a current
 * height computed from those rows and the tank volume. The static CreateFindOptions turns a
 * WineTankFilter and WineTankOptions into query criteria and sort instructions.
 */
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Query.Sort;
using Id.Common.Tools;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Tank;
using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Base;
using Id.Cuverie.Info.Business.Entities.Site;
using Id.Cuverie.Model.WineTank;
using Id.Service.Base;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Business.WineTank;

public class WineTankWorker(IDalCuverie dal) : BasicDataReader<WineTankInfo, cuve, uint>(dal)
{
  /// <summary>
  /// Off by default, so the extra abacus queries run only when a caller opts in.
  /// </summary>
  public bool WithAbacus { get; set; } = false;

  protected override async Task<IList<cuve>> DoGetAll(IManager<cuve, uint> manager, FindOptions? options, CancellationToken cancellationToken = default)
  {
    SiteRightsEvaluator siteRightsEvaluator = new SiteRightsEvaluator(dal as IDalCuverie);
    // The site filter is added to the caller's options before the base query, so that query runs
    // with the site restriction in place.
    await siteRightsEvaluator.AddSitesFilter(options, CuveFields.CODSIT_SE);

    return await base.DoGetAll(manager, options);
  }

  protected override async Task CheckDataAccess(WineTankInfo data, CancellationToken cancellationToken = default)
  {
    SiteRightsEvaluator siteRightsEvaluator = new SiteRightsEvaluator(dal as IDalCuverie);
    // Site authorization is checked before the base class access check.
    await siteRightsEvaluator.CheckSiteAuthorized(data.Site);
    await base.CheckDataAccess(data);
  }

	protected override async Task CompleteObjects(IList<WineTankInfo> result, CancellationToken cancellationToken = default)
	{
		if (!WithAbacus)
			return;

		if (result is null || result.Count == 0)
			return;

		IAbacusManager abacusManager = ManagerFactory.GetManager<IAbacusManager>();
		IGenericMapper<cuvabaq, Model.WineTank.AbacusInfo> mapper = new MapperFactory().GetMapper<cuvabaq, Model.WineTank.AbacusInfo>(true);

		const int chunkSize = 100;

		// Tanks are handled 100 at a time: 250 tanks give chunks of 100, 100 and 50, each with one
		// IN query on their codes.
		for (int i = 0; i < result.Count; i += chunkSize)
		{
			// Duplicate tank codes within a chunk make ToDictionary throw.
			IDictionary<string, WineTankInfo> sub = result.Skip(i).Take(chunkSize).ToDictionary(x => x.Code, x => x);

			FindOptions options = new FindOptions();
			options.AddCriterion(Criteria.In(CuvabaqFields.CODCUV_CU, sub.Keys));

			IList<cuvabaq> abacusTankGroup = await abacusManager.GetAllAsync(dal.Dal, options);

			foreach (cuvabaq abacus in abacusTankGroup)
			{
				WineTankInfo current = sub[abacus.CODCUV_CU];
				// The containers are created only when a tank has at least one abacus row.
				current.AdditionalInformations ??= new();
				current.AdditionalInformations.Abacus ??= new List<Model.WineTank.AbacusInfo>();
				current.AdditionalInformations.Abacus.Add(mapper.Transform(abacus));
			}
		}

		AbacusHeightHelper helper = new AbacusHeightHelper(dal as IDalCuverie);
		foreach (WineTankInfo info in result)
		{
			// A tank that got no abacus row, and had no AdditionalInformations before, gets no
			// height.
			if (info.AdditionalInformations is null)
				continue;

			info.AdditionalInformations.CurrentHeight = await helper.VolumeToHeight(info.AdditionalInformations.Abacus, (double)info.Volume);
		}
	}

	public static FindOptions CreateFindOptions(WineTankFilter? filter, WineTankOptions? options)
  {
    FindOptions findOptions = new FindOptions();

    // A null filter adds no criteria, and null options add no sorting.
    CompleteFindOptions(findOptions, filter);
    SetFindOptions(findOptions, options);

    return findOptions;
  }

  private static void CompleteFindOptions(FindOptions findOptions, WineTankFilter? filter)
  {
    if (filter is null)
      return;

    if (filter.Active.HasValue)
      findOptions.AddCriterion(CriteriaHelper.BoolCriterion("ACTIVE_CU", filter.Active.Value));

    if (filter.Fictive.HasValue)
      findOptions.AddCriterion(CriteriaHelper.BoolCriterion("FICTIV_CU", filter.Fictive.Value));

    if (filter.Location is not null)
      findOptions.AddCriterion(Criteria.Equals("CODLIE_LI", filter.Location));

    if (filter.Site is not null)
      findOptions.AddCriterion(Criteria.Equals("CODSIT_SE", filter.Site));

    if (filter.Barcode is not null)
      findOptions.AddCriterion(Criteria.Equals("CODBAR_CU", filter.Barcode));

    // An empty tank list adds no IN criterion, so it does not restrict the query.
    if (filter.WineTanks is not null && filter.WineTanks.Count > 0)
      findOptions.AddCriterion(Criteria.In("CODCUV_CU", filter.WineTanks));
  }

  private static void SetFindOptions(FindOptions findOptions, WineTankOptions? options)
  {
    if (options is null)
      return;

    if (options.Order is null || options.Order.Count == 0)
      return;

    foreach (var item in options.Order)
    {
      bool desc = false;
      string fieldName = item;

      // A leading "-" sorts descending, and "+" or no prefix sorts ascending; for example
      // "-Volume" becomes a descending sort on VOLUME_CU.
      if (item.StartsWith("-"))
      {
        desc = true;
        fieldName = item.Substring(1);
      }
      else if (item.StartsWith("+"))
      {
        desc = false;
        fieldName = item.Substring(1);
      }
      else
      {
        desc = false;
        fieldName = item;
      }
      // Each entry is added in list order.
      findOptions.AddToOrderBy(new SortInstruction[] { new SortInstruction(GetFieldName(fieldName), desc) });
    }
  }

  private static string? GetFieldName(string field)
  {
    // Enum values without a case here map to a null field name.
    return EnumHelper.ToEnum<WineTankOrderBy>(field) switch
    {
      WineTankOrderBy.TankCode => "CODCUV_CU",
      WineTankOrderBy.SiteCode => "CODSIT_SE",
      WineTankOrderBy.LocationCode => "CODLIE_LI",
      WineTankOrderBy.ProductCode => "CODPRO_PR",
      WineTankOrderBy.Volume => "VOLUME_CU",
      WineTankOrderBy.Capacity => "CAPACI_CU",
      _ => null
    };
  }
}
