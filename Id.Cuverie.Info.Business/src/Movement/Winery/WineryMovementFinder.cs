using Id.Cuverie.Data.Entities;
using Id.Cuverie.Model.Movement.Winery;
using Id.Common.Query;
using Id.Cuverie.Data.Entities.Model;
using Id.Common.Query.Criteria;
using Id.Common.Exceptions.Data;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Info.Business.Entities.Site;
using Id.Common.Mapping;
using BriroDor.Mapping;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Movement.Winery;

/// <summary>
/// Handler to get winery movements.
/// </summary>
public class WineryMovementFinder
{
    private IDalCuverie dal;

    /// <summary>
    /// Constructor. We need to user an IDalCuverie as a parameter as it will be called by a loader
    /// or another handler that have to subcontract to this one.
    /// </summary>
    /// <param name="dal">The access to the database</param>
    public WineryMovementFinder(IDalCuverie dal)
    {
        this.dal = dal;
    }

    /// <summary>
    /// Retrieve winery movements from FindOptions
    /// </summary>
    /// <param name="filter">Search filter</param>
    /// <param name="options">Sorting, pagination and other options</param>
    public async Task<IList<WineryMovementInfo>> FindMovements(WineryMovementFilter filter, MovementOptions? options)
    {
        var criteria = await CreateFindOptions(filter);

        var mvtFinder = new MovementFinder(dal);
        mvtFinder.AddOrder(criteria, options?.Tris);

        var loader = ManagerFactory.GetManager<IMovementManager>().CreateMovementLoader(dal);
        var mvts = await loader.LoadMovements(criteria, options?.Details ?? false);

        return mvts.MapList<MovementData, WineryMovementInfo>(new DalMappingContext(dal.Dal));
    }

    /// <summary>
    /// Create find options from search filter.
    /// </summary>
    /// <param name="filter">Search filter</param>
    /// <returns>Find options</returns>
    private async Task<FindOptions> CreateFindOptions(WineryMovementFilter filter)
    {
        var options = new FindOptions();
        // Only movements numbered with type "M" are winery movements.
        options.AddCriterion(Criteria.Equals(MvtentFields.TYPNUM_MV, "M"));

        // Determine if we should filter on specific sites
        var evaluator = new SiteRightsEvaluator(dal);
        // The site rights filter is added before the null-filter return, so even an unfiltered
        // search stays within the user's sites.
        await evaluator.AddSitesFilter(options, MvtentFields.CODSIT_SE);

        if (filter == null)
        {
            return options;
        }

        // Both date bounds are inclusive and compared as date strings.
        if (filter.StartDate != null)
        {
            options.AddCriterion(Criteria.GreaterOrEquals(MvtentFields.DATMVT_MV, filter.StartDate.ToDateString()!));
        }

        if (filter.EndDate != null)
        {
            options.AddCriterion(Criteria.LessOrEquals(MvtentFields.DATMVT_MV, filter.EndDate.ToDateString()!));
        }

        if (!string.IsNullOrEmpty(filter.Site))
        {
            // An explicit site is added on top of the rights filter, so a site outside the user's
            // rights yields no movements.
            options.AddCriterion(Criteria.Equals(MvtentFields.CODSIT_SE, filter.Site));
        }

        if (filter.ValidState != null)
        {
            if (filter.ValidState == true)
            {
                options.AddCriterion(Criteria.Equals(MvtentFields.VALIDE_MV, MappingTools.BoolToString(true)));
            }
            else
            {
                // False matches every value other than the true flag, so empty or unset values
                // count as not valid.
                options.AddCriterion(Criteria.Different(MvtentFields.VALIDE_MV, MappingTools.BoolToString(true)));
            }
        }

        return options;
    }
}
