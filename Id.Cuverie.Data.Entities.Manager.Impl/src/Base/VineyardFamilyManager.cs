using Id.Cuverie.Data.Entities.Manager.Base;
using BriroDor.EntityFramework.Base;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Base;

/// <summary>
///     Gestionnaire pour les familles de cru: famcru.
/// </summary>
public class VineyardFamilyManager : AbstractManager<famcru, uint>, IVineyardFamilyManager
{
    /// <summary>
    /// Vineyard families use NUMENR_XX as key, and 0 for a null entity.
    /// </summary>
    public override uint GetKey(famcru? obj) => obj?.NUMENR_XX ?? 0;
}
