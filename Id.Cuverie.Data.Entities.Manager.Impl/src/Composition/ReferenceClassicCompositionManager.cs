/*
 * Manages compcr records through the generic base manager, with the NUMENR_XX record number
 * serving as their key.
 */
using Id.Cuverie.Data.Entities.Manager.Composition;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Composition;

/// <summary>
///     Gestionnaire pour les compositions: compcr.
/// </summary>
public class ReferenceClassicCompositionManager : AbstractManager<compcr, uint>, IReferenceClassicCompositionManager
{
    /// <summary>
    /// A null compcr maps to key 0; otherwise its NUMENR_XX is returned.
    /// </summary>
    public override uint GetKey(compcr? obj) => obj?.NUMENR_XX ?? 0;
}
