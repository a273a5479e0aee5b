using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Id.Common.Factory;

namespace BriroDor.Base.Context
{
    /// <summary>
    /// Opens the dal wrappers registered in the Autofac configuration for the tenant of the current
    /// scope; the wrappers it opened are released with it.
    /// </summary>
    public class InitManager : IInitManager, IDisposable
    {
        private readonly TenantInfo tenant;
        private readonly List<IDalWrapper> wrappers = new List<IDalWrapper>();

        public InitManager(TenantInfo tenant)
        {
            this.tenant = tenant;
        }

        /// <inheritdoc />
        public Task<IDatabaseService> GetDatabaseService(string dalName)
        {
            var wrapper = new AutofacFactory<IDalWrapper>(tenant) { NullIfMissing = true }.Create(dalName);
            if (wrapper != null)
            {
                wrappers.Add(wrapper);
            }
            return Task.FromResult(wrapper as IDatabaseService);
        }

        public void Dispose()
        {
            foreach (var wrapper in wrappers)
            {
                wrapper.Dispose();
            }
            wrappers.Clear();
        }
    }
}
