using Id.Cuverie.Data.Entities.Manager.Base;
using BriroDor.EntityFramework.Base;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Composition;

/// <summary>
///     Gestionnaire pour les compositions: compov.
///     Non mutualisé avec la nomenclature/composition -> non mutualisé avec la classe BaseSupplyDetailManager
/// </summary>
public class HarvestingCompositionManager : AbstractManager<compov, uint>, IHarvestingCompositionManager
{
    /// <summary>
    /// Harvest compositions use NUMENR_XX as key, with 0 for a null entity; nothing else in this
    /// manager is overridden.
    /// </summary>
    public override uint GetKey(compov? obj) => obj?.NUMENR_XX ?? 0;
}
