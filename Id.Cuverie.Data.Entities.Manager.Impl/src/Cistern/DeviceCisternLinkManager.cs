using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Cistern;

/// <summary>
///     Gestionnaire pour la liaison des dispositifs citernes: devcit.
/// </summary>
public class DeviceCisternLinkManager : AbstractManager<devcit, uint>, IDeviceCisternLinkManager
{
    /// <summary>
    /// Device–cistern links are keyed by NUMENR_XX; null input yields 0.
    /// </summary>
    public override uint GetKey(devcit? obj) => obj?.NUMENR_XX ?? 0;
}
