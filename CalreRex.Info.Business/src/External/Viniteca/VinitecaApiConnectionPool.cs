using CalreRex.Data.Entities;
using CalreRex.Info.Business.Parameters;
using BriroDor.Base;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.External.Viniteca
{
    /// <summary>
    /// Connection pool provider to be used when consuming the viniteca API server
    /// </summary>
    public sealed class VinitecaApiConnectionPool
    {
        /// <summary>
        /// One pool per tenant, kept for the life of the process; TenantInfo equality decides
        /// whether two tenants share a pool.
        /// </summary>
        static ConcurrentDictionary<TenantInfo, VinitecaApiConnectionPool> Instances = new ConcurrentDictionary<TenantInfo, VinitecaApiConnectionPool>();

        TenantInfo tenant;
        VinitecaApiCaller caller;

        readonly SemaphoreSlim semaphore;

        /// <summary>
        /// Constructor and setup of the semaphore
        /// </summary>
        /// <param name="tenant">The tenant hosting the service</param>
        public VinitecaApiConnectionPool(TenantInfo tenant)
        {
            this.tenant = tenant;
            this.semaphore = new SemaphoreSlim(1);
        }

        /// <summary>
        /// Get a pool, create one if not present for the given tenant
        /// </summary>
        /// <param name="tenant">The tenant hosting the API</param>
        /// <returns>A Connection pool</returns>
        public static VinitecaApiConnectionPool GetInstance(TenantInfo tenant)
        {
            // The factory ignores its argument and captures tenant; both are the same key here, so
            // the pool is built for the requested tenant.
            return Instances.GetOrAdd(tenant, t => new VinitecaApiConnectionPool(tenant));
        }

        /// <summary>
        /// Get a viniteca API caller for the tenant of the pool, create it on first use
        /// </summary>
        /// <returns>A pooled caller for the tenant</returns>
        public async Task<VinitecaApiCaller> GetCaller()
        {
            // Double-checked creation: the fast path skips the semaphore once a caller exists, and
            // the second check inside stops two waiting threads from both creating one.
            if (this.caller == null)
            {
                await this.semaphore.WaitAsync();
                try
                {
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
        /// Runs only under the semaphore; the caller field is set only after Initialize completes, so a
        /// reader on the fast path never sees it early.
        /// </summary>
        private async Task CreateCaller()
        {
            // The DAL wrapper is disposed when this method returns, so the parameter loader must
            // not be invoked after that.
            using var dal = ManagerFactory.GetDalWrapper<IDalApports>("DalApportsWrapper", tenant);
            var newCaller = new VinitecaApiCaller();
            await newCaller.Initialize(async () => await ParametersHandler.GetInstance(dal.Tenant).GetVinitecaParameters());
            this.caller = newCaller;
        }



    }
}
