/*
 * Manages compro records through the generic base manager, with the NUMENR_XX record number
 * serving as their key.
 */
using Id.Cuverie.Data.Entities.Manager.Composition;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Composition;

/// <summary>
///     Gestionnaire pour les compositions: compro.
/// </summary>
public class InputProductCompositionManager : AbstractManager<compro, uint>, IInputProductCompositionManager
{
    /// <summary>
    /// A null compro maps to key 0; otherwise its NUMENR_XX is returned.
    /// </summary>
    public override uint GetKey(compro? obj) => obj?.NUMENR_XX ?? 0;
}
