using Id.Cuverie.Data.Entities.Manager.ClearWines;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.ClearWines;

/// <summary>
///     Manager pour la gestion des totalisation d'encuvage en poids (vcengt).
/// </summary>
public class ClearWinesTotalManager : AbstractManager<vcengt, uint>, IClearWinesTotalManager
{
    public override uint GetKey(vcengt? obj)
    {
        // Totals are keyed by NUMENR_XX; a null total returns 0 rather than throwing.
        return obj?.NUMENR_XX ?? 0;
    }
}
