using System;

namespace BriroDor.Base
{
    /// <summary>
    /// This interface represent the IDal wrapping instance. It should be used in instead of ILanteNiaDal.
    /// </summary>
    public interface IDalWrapper : IDisposable
    {
        /// <summary>
        /// The IDal contained in the DalWrapper
        /// </summary>
        ILanteNiaDal Dal { get; }

        /// <summary>
        /// Tenant information for the current dal
        /// </summary>
        TenantInfo Tenant { get; }
    }
}
