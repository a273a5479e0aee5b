using Id.Cuverie.Data.Entities.Manager.ClearWines;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.ClearWines;

/// <summary>
///     Manager pour la gestion des recoupages (plreco).
/// </summary>
public class ClearWinesPlanningRecoManager : AbstractManager<plreco, uint>, IClearWinesPlanningRecoManager
{
    public override uint GetKey(plreco? obj)
    {
        // Recoupage rows are keyed by NUMENR_XX; a null row returns 0 rather than throwing.
        return obj?.NUMENR_XX ?? 0;
    }
}
