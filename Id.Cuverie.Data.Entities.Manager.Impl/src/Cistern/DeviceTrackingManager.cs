using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Cistern;

/// <summary>
///     Gestionnaire pour le suivi des dispositifs citernes: devpos.
/// </summary>
public class DeviceTrackingManager : AbstractManager<devpos, uint>, IDeviceTrackingManager
{
    /// <summary>
    /// Device positions are keyed by NUMENR_XX; a null position gives key 0.
    /// </summary>
    public override uint GetKey(devpos? obj) => obj?.NUMENR_XX ?? 0;
}
