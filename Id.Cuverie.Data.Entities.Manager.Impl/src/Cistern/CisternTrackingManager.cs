using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Cistern;

/// <summary>
///     Gestionnaire pour le suivi des citernes: mcloca.
/// </summary>
public class CisternTrackingManager : AbstractManager<mcloca, uint>, ICisternTrackingManager
{
    /// <summary>
    /// Tracking rows use NUMENR_XX as key; a null row maps to 0.
    /// </summary>
    public override uint GetKey(mcloca? obj) => obj?.NUMENR_XX ?? 0;
}
