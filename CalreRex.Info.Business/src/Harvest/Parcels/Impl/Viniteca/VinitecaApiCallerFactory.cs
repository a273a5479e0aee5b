/*
 * Builds and caches one Viniteca API caller per user in each tenant's cache. On a cache miss,
 * InternalCreateCaller makes a caller and hands its Initialize a delegate. That delegate builds
 * connection parameters from the tenant's Viniteca settings, the user's follow-up parameter record
 * and the user's preferences. Once a caller has logged in, its AfterLogin handler writes it back
 * under the same key, duration and tag.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Info.Business.External.Viniteca;
using CalreRex.Info.Business.Parameters;
using Id.Common.Info.Business;
using BriroDor.Base;
using Id.Service.Cache;
using Id.Security.Base;
using System;
using System.Threading.Tasks;
using ZiggyCreatures.Caching.Fusion;

namespace CalreRex.Info.Business.Harvest.Parcels.Impl.Viniteca
{
    public class VinitecaApiCallerFactory
    {
        private readonly IDalApports dal;

        public VinitecaApiCallerFactory(IDalApports dal)
        {
            this.dal = dal;
        }

        public async Task<VinitecaApiCaller> CreateCaller()
        {
            // Takes the user from the current login, so this overload needs a logged-in user.
            return await CreateCaller(LoginValidation.GetCurrentUser());
        }

        public async Task<VinitecaApiCaller> CreateCaller(UserLogin user)
        {
            var cache = Caches.GetCache(dal.Tenant);

            var key = GetCallerCacheKey(user.UserId);
            var caller = await cache.GetOrSetAsync(key,
                                    async key => await InternalCreateCaller(user),
                                    new FusionCacheEntryOptions(TimeSpan.FromHours(2)),
                                    new[] { "user:" + user.UserId });


            // Actualizar cache tras login
            // Attached once per instance, since the memory cache hands out the same caller on every
            // call; a caller read back from the distributed cache comes without one.
            if (caller.AfterLogin == null)
            caller.AfterLogin += async () =>
            {
                // Rebuilds the same tenant cache and key as above, so the post-login caller
                // replaces the entry that GetOrSetAsync created.
                var cache = Caches.GetCache(dal.Tenant);

                var key = GetCallerCacheKey(user.UserId);
                await cache.SetAsync(key, caller,
                                        new FusionCacheEntryOptions(TimeSpan.FromHours(2)),
                                        new[] { "user:" + user.UserId });
            };

            return caller;
        }

        private string GetCallerCacheKey(string user)
        {
            // The key holds only the user id; tenants are kept apart by using each tenant's own
            // cache, not by the key.
            return $"VinitecaApiCaller_{user}";
        }

        private async Task<VinitecaApiCaller> InternalCreateCaller(UserLogin user)
        {
            var caller = new VinitecaApiCaller();

            // Initialize receives the delegate rather than its result, so Initialize decides when
            // the parameters are built.
            await caller.Initialize(async () =>
            {
                var systemParameters = await ParametersHandler.GetInstance(dal.Tenant).GetVinitecaParameters();
                // Edits below go to the object returned by Clone, not to the one
                // GetVinitecaParameters returned.
                var parameters = systemParameters.Clone() as VinitecaParameters;


                var manager = ManagerFactory.GetManager<IHarvestFollowUpParameterManager>();
                // The record's code is the user id; if no record is found, cpm is null and the
                // else branch below runs.
                var cpm = await manager.GetByCode(dal.Dal, new HarvestFollowUpParameterPk()
                {
                    Code = user.UserId
                }).GetObjectAsync();


                // "internal" gives Internal, while "signin" or any other value gives Login; with
                // no LoginType, the tenant's setting stays.
                if (user?.Preferences?.TryGetValue("LoginType", out var loginType) ?? false)
                {
                    parameters.ConnectionType = loginType switch
                    {
                        "internal" => VinitecaConnectionType.Internal,
                        "signin" => VinitecaConnectionType.Login,
                        _ => VinitecaConnectionType.Login
                    };
                }

                // When the record's flag is true, Login overrides LoginType and the tenant's user
                // name, password and auth mode are kept. Otherwise the user name falls back from
                // AdName to LoginName to the user id, so a LoginName of "x" with no AdName gives
                // "x".
                if (cpm?.CPTSRV_CU ?? false)
                {
                    parameters.ConnectionType = VinitecaConnectionType.Login;
                }
                else
                {
                    // User
                    if (user.Preferences?.TryGetValue("AdName", out var adAlias) ?? false)
                    {
                        parameters.UserName = adAlias;
                    }
                    else if (user.Preferences?.TryGetValue("LoginName", out var logic) ?? false)
                    {
                        parameters.UserName = logic;
                    }
                    else
                    {
                        parameters.UserName = user.UserId;
                    }

                    // Password
                    if (user.Preferences?.TryGetValue("Pass", out var password) ?? false)
                    {
                        // With no Pass preference, the tenant's password is kept.
                        parameters.Password = password;
                    }

                    // Modo autenticación
                    parameters.AuthMode = DetermineAuthMode(user, parameters);
                }

                return parameters;
            });

            return caller;
        }

        private VinitecaAuthenticationMode DetermineAuthMode(UserLogin user, VinitecaParameters parameters)
        {
            if (user.Preferences?.TryGetValue("AuthMethod", out var authMethod) ?? false)
            {
                // The match is case-sensitive, so "AD" takes the default arm. Both "ad" and "ldap"
                // map to ActiveDirectory.
                return authMethod switch
                {
                    "internal" => parameters.AuthMode,
                    "ad" => VinitecaAuthenticationMode.ActiveDirectory,
                    "ldap" => VinitecaAuthenticationMode.ActiveDirectory,
                    "saml" => VinitecaAuthenticationMode.Saml,
                    _ => parameters.AuthMode
                };
            }
            // With no AuthMethod preference, or no preferences at all, the tenant's mode is kept.
            return parameters.AuthMode;
        }
    }

}
