using Id.Common.Condition;
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.Security;

namespace Id.Cuverie.Info.Business.Entities.Site;

/// <summary>
/// Applies the current user's authorized sites (table situti); a user without restriction sees
/// every site.
/// </summary>
public class SiteRightsEvaluator
{
    private readonly IDalCuverie dal;
    private readonly UserContext? context;

    public SiteRightsEvaluator(IDalCuverie dal)
    {
        this.dal = dal;
    }

    public SiteRightsEvaluator(IDalCuverie dal, UserContext context)
    {
        this.dal = dal;
        this.context = context;
    }

    private async Task<AuthorizedSitesSettings> GetSettings()
    {
        return await (context ?? UserHelper.CreateUserContext()).Parameters.GetAuthorizedSites();
    }

    /// <summary>
    /// The sites of the list the user may not work on; empty when the user has no restriction.
    /// </summary>
    public async Task<IList<string>> GetNonAuthorizedSites(IEnumerable<string> sites)
    {
        var settings = await GetSettings();
        if (!settings.WithRestriction)
            return new List<string>();
        return sites.Where(s => !settings.AuthorizedSites.Contains(s)).ToList();
    }

    public async Task<bool> HasRestriction()
    {
        return (await GetSettings()).WithRestriction;
    }

    public async Task<bool> IsAuthorized(string site)
    {
        var settings = await GetSettings();
        return !settings.WithRestriction || settings.AuthorizedSites.Contains(site);
    }

    /// <summary>
    /// Restricts the query to the authorized sites; with no authorized site at all nothing matches.
    /// </summary>
    public async Task AddSitesFilter(FindOptions options, string siteField)
    {
        var settings = await GetSettings();
        if (!settings.WithRestriction)
            return;
        if (settings.AuthorizedSites.Count == 0)
            options.AddCriterion(Criteria.Equals(siteField, "<None>"));
        else
            options.AddCriterion(Criteria.In(siteField, settings.AuthorizedSites));
    }

    public async Task CheckSiteAuthorized(string site)
    {
        if (!await IsAuthorized(site))
            throw new DataForbiddenException("L'accès au site " + site + " est interdit");
    }
}

/// <summary>
/// Validation condition: the site is one the current user may work on.
/// </summary>
public class SiteAuthorizedCondition : AbstractEvaluable<string>, IAsyncEvaluable<string>
{
    private readonly SiteRightsEvaluator evaluator;

    public SiteAuthorizedCondition(IDalCuverie dal)
    {
        evaluator = new SiteRightsEvaluator(dal);
    }

    public override bool Evaluate(string obj)
    {
        return evaluator.IsAuthorized(obj).GetAwaiter().GetResult();
    }

    public async Task<bool> EvaluateAsync(string obj)
    {
        return await evaluator.IsAuthorized(obj);
    }
}
