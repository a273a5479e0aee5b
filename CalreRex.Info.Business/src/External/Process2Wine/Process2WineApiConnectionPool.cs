using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Info.Business.Parameters;
using BriroDor.Base;
using Id.Security.Base;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.External.Process2Wine
{
    /// <summary>
    /// Connection pool provider to be used when consuming the external application API server
    /// </summary>
    public class Process2WineApiConnectionPool
    {
        // internal record for the pool key
        internal record PoolKey(TenantInfo Tenant, string ApiProfile);

        /// <summary>
        /// Keyed by tenant and API profile together; the record gives value equality, so equal
        /// pairs share one pool.
        /// </summary>
        static ConcurrentDictionary<PoolKey, Process2WineApiConnectionPool> Instances = new();

        TenantInfo tenant;
        string apiProfile;
        Process2WineApiCaller? caller;

        readonly SemaphoreSlim semaphore;

        /// <summary>
        /// Constructor and setup of the semaphore
        /// </summary>
        /// <param name="tenant">The tenant hosting the service</param>
        /// <param name="apiProfile">The API profile parameter name</param>
        public Process2WineApiConnectionPool(TenantInfo tenant, string apiProfile)
        {
            this.tenant = tenant;
            this.apiProfile = apiProfile;
            semaphore = new SemaphoreSlim(1);
        }

        /// <summary>
        /// Get a pool, create one if not present for the given tenant and API profile
        /// </summary>
        /// <param name="tenant">The tenant hosting the API</param>
        /// <param name="apiProfile">The API profile parameter name</param>
        /// <returns>A Connection pool</returns>
        public static Process2WineApiConnectionPool GetInstance(TenantInfo tenant, string apiProfile)
        {
            // Unlike the per-user factory, callers here carry no user sector filter; they only
            // depend on tenant and profile.
            return Instances.GetOrAdd(new PoolKey(tenant, apiProfile), key => new Process2WineApiConnectionPool(key.Tenant,key.ApiProfile));
        }

        /// <summary>
        /// Get a Process2 API caller for the tenant and API profile of the pool, create it on first use
        /// </summary>
        /// <returns>A pooled caller for the tenant and API profile</returns>
        public async Task<Process2WineApiCaller> GetCaller()
        {
            // Double-checked creation under a single-slot semaphore so only one caller is built
            // per pool.
            if (this.caller == null)
            {
                await this.semaphore.WaitAsync();
                try
                {
                    // A thread that waited while another created the caller returns that one
                    // instead of building a second.
                    if (this.caller != null)
                    {
                        return this.caller;
                    }
                    await CreateCaller();
                }
                finally
                {
                    this.semaphore.Release();
                }
            }
            return this.caller;
        }



        /// <summary>
        /// Caller is assigned only after Initialize finishes, so the fast path never hands out a caller
        /// still being initialised.
        /// </summary>
        private async Task CreateCaller()
        {
            // The DAL is disposed on return; parameters are loaded through it inside Initialize,
            // which this method awaits.
            using var dal = ManagerFactory.GetDalWrapper<IDalApports>("DalApportsWrapper", tenant);
            var newCaller = new Process2WineApiCaller();
            await newCaller.Initialize(async () =>
            {
                var parameters = new Process2WineParameters() {ApiProfileParameterName=apiProfile };
                await parameters.LoadParameters(dal);
                return parameters;
            });
            this.caller = newCaller;
        }


    }

}
