using Id.Cuverie.Data.Entities.Manager.Barrel;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Barrel;

/// <summary>
///     Gestionnaire pour les évênement de barrique: evenfut.
/// </summary>
public class BarrelEventManager : AbstractManager<evenfut, uint>, IBarrelEventManager
{
    /// <summary>
    /// Barrel events are keyed by NUMENR_XX; a null event maps to 0.
    /// </summary>
    public override uint GetKey(evenfut? obj) => obj?.NUMENR_XX ?? 0;
}
