using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Manager.Site;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Security;
using BriroDor.Base;
using Id.Service.Cache;
using ZiggyCreatures.Caching.Fusion;

namespace Id.Cuverie.Info.Business.Parameters
{
    /// <summary>
    /// Interacts with user parameters to get parameters from the configuration.
    /// </summary>
    public class UserParametersHandler
    {
        //
        // attributes
        //
        private string user;
        private TenantInfo tenant;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="tenant">The tenant.</param>
        /// <param name="user">The user login.</param>
        public UserParametersHandler(TenantInfo tenant, string user)
        {
            this.tenant = tenant;
            this.user = user;
        }

        /// <summary>
        /// Retrieves the default site for a user.
        /// </summary>
        /// <returns>The default site, if any.</returns>
        public async Task<string?> GetDefaultSite()
        {
            // The key for this setting becomes "#PARAM#<user>#DEFAUT#DFT_SITE" and it is kept with
            // the long-term cache duration.
            return await GetStringParameter("DEFAUT", "DFT_SITE", ParametersCacheDuration.LongTerm);
        }

  
        /// <summary>
        /// Retrieves the parameters using a caching technique.
        /// </summary>
        /// <typeparam name="T">The type of the parameters retrieved</typeparam>
        /// <param name="section">Parameter section.</param>
        /// <param name="keyword">Parameter keyword.</param>
        /// <param name="duration">The cache duration.</param>
        /// <param name="paramReader">The delegate that does the actual parameters retrieval.</param>
        /// <returns>The parameter value.</returns>
        private async Task<T?> GetParameter<T>(string section, string keyword, ParametersCacheDuration duration, Func<ILanteNiaDal, UserParametersHelper, Task<T?>> paramReader)
        {
            var cache = GetCache();
            var key = GetParameterKey(section, keyword);

            // The value is wrapped in ParameterHolder so a missing parameter (null) is cached like
            // any other result instead of being looked up again on every call.
            var parameter = await cache.GetOrSetAsync<ParameterHolder<T?>>(key,
                async _ =>
                {
                    // The DAL wrapper is opened only inside the factory, so a cache hit never
                    // opens a database connection, and it is disposed before the value is
                    // returned.
                    using var dal = ManagerFactory.GetDalWrapper<IDalCuverie>("DalCuverieWrapper", tenant);
                    return new ParameterHolder<T?>(await paramReader(dal.Dal, new UserParametersHelper(dal, user)));
                },
                options =>
                {
                    ParametersCacheHelper.SetCacheOptions(options, duration);
                },
                tags: ["user:" + user],
                default!);

            // GetOrSetAsync returns the cached holder, so this returns the stored value, which can
            // be null when the parameter does not exist.
            return parameter!.Value;
        }

        /// <summary>
        /// Gets a string parameter from the ID_ADV_PU table.
        /// </summary>
        /// <param name="section">Parameter section.</param>
        /// <param name="keyword">Parameter keyword.</param>
        /// <param name="duration">Parameter cache duration.</param>
        /// <returns>The parameter value or an empty string if not found.</returns>
        private async Task<string?> GetStringParameter(string section, string keyword, ParametersCacheDuration duration)
        {
            return await GetParameter<string>(section, keyword, duration,
                async (dal, helper) =>
                {
                    return await helper.GetStringParameter(section, keyword);
                });
        }

        /// <summary>
        /// Gets the press center parameters.
        /// </summary>
        /// <returns>The PC parameters.</returns>
        public async Task<PressCenterParameters?> GetPressCenterParameters()
        {
            var cache = GetCache();
            var key = GetParameterKey("PressCenter");

            // The whole PressCenterParameters object is cached, so changes made to it after
            // loading are seen by later callers of the same user until the entry expires.
            return await cache.GetOrSetAsync(key, async _ =>
            {
                using var dal = ManagerFactory.GetDalWrapper<IDalCuverie>("DalCuverieWrapper", tenant);
                // The parameters object receives this handler and the user, so it can read further
                // cached parameters while it loads.
                var parameters = new PressCenterParameters(this, user);
                await parameters.LoadParameters(dal);
                return parameters;
            },
            options =>
            {
                ParametersCacheHelper.SetCacheOptions(options, ParametersCacheDuration.LongTerm);
            },
            tags: ["user:" + user],
            default!);
        }

        /// <summary>
        /// Gets the sites to which the current user can post orders.
        /// </summary>
        /// <returns>A list of site codes or an empty list for no restriction.</returns>
        public async Task<AuthorizedSitesSettings> GetAuthorizedSites()
        {
            var cache = GetCache();
            var key = GetParameterKey("AuthorizedSites");

            // The key is built from the handler's user, but the factory below works out the user
            // from the current context, so both must be the same login for the entry to be
            // correct.
            return await cache.GetOrSetAsync(key, async _ =>
            {
                var user = UserHelper.CreateUserContext();
                // The user from the current context is checked here, not the login given to the
                // constructor.
                if (user.Level != UserLevel.Supervisor)
                {
                    using var dal = ManagerFactory.GetDalWrapper<IDalCuverie>("DalCuverieWrapper", tenant);
                    var mgr = ManagerFactory.GetManager<ISiteUserManager>();
                    var where = Criteria.Equals(SitutiFields.CODUTI_UT, user.User);
                    var findOptions = new FindOptions();
                    findOptions.Where(where);
                    var list = await mgr.GetAllAsync(dal.Dal, findOptions);
                    // WithRestriction is set to true even when the list is empty, so an empty list
                    // here means the user has no authorized site, not that there is no
                    // restriction.
                    return new AuthorizedSitesSettings()
                    {
                        WithRestriction = true,
                        AuthorizedSites = list.Select(x => x.CODSIT_SE).ToList()
                    };
                }

                return AuthorizedSitesSettings.NoRestriction;
            },
            options =>
            {
                ParametersCacheHelper.SetCacheOptions(options, ParametersCacheDuration.LongTerm);
            },
            tags: ["user:" + user],
            default!);
        }


        /// <summary>
        /// Gets the global parameters cache key.
        /// </summary>
        /// <returns>The cache key for the global parameters.</returns>
        private string GetParameterKey(string parameter)
        {
            // For example, for user "bob" this gives "#PARAM#bob#PressCenter". It cannot clash
            // with a section/keyword key because that form always has one more '#'.
            return "#PARAM#" + user + "#" + parameter;
        }

        /// <summary>
        /// Gets a user parameter cache key.
        /// </summary>
        /// <param name="section">The section.</param>
        /// <param name="keyword">The keyword.</param>
        /// <returns>The cache key.</returns>
        private string GetParameterKey(string section, string keyword)
        {
            return $"#PARAM#{user}#{section}#{keyword}";
        }

        /// <summary>
        /// Gets the cache instance.
        /// </summary>
        /// <returns>The cache instance.</returns>
        private IFusionCache GetCache()
        {
            // The cache is per tenant, so keys only have to be unique within a tenant.
            return Caches.GetCache(tenant);
        }
    }
}
