/*
 * Manages compon records through the generic base manager, with the NUMENR_XX record number
 * serving as their key.
 */
using Id.Cuverie.Data.Entities.Manager.Composition;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Composition;

/// <summary>
///     Gestionnaire pour les compositions: compon.
/// </summary>
public class NomenclatureCompositionManager : AbstractManager<compon, uint>, INomenclatureCompositionManager
{
    /// <summary>
    /// A null compon maps to key 0; otherwise its NUMENR_XX is returned.
    /// </summary>
    public override uint GetKey(compon? obj) => obj?.NUMENR_XX ?? 0;
}
