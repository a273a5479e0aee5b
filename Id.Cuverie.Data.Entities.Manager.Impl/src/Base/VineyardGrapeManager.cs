using Id.Cuverie.Data.Entities.Manager.Base;
using BriroDor.EntityFramework.Base;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Base;

/// <summary>
///     Gestionnaire pour les cépages de cru: crucep.
/// </summary>
public class VineyardGrapeManager : AbstractManager<crucep, uint>, IVineyardGrapeManager
{
    /// <summary>
    /// Vineyard grape links are keyed by NUMENR_XX; null gives 0.
    /// </summary>
    public override uint GetKey(crucep? obj) => obj?.NUMENR_XX ?? 0;
}
