using Id.Cuverie.Data.Entities.Manager.ClearWines;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.ClearWines;

/// <summary>
///     Manager pour la gestion des estimations de la vie clair (vcenga).
/// </summary>
public class ClearWinesEstimationManager : AbstractManager<vcenga, uint>, IClearWinesEstimationManager
{
    public override uint GetKey(vcenga? obj)
    {
        // Estimations are keyed by NUMENR_XX; a null estimation returns 0 rather than throwing.
        return obj?.NUMENR_XX ?? 0;
    }
}
