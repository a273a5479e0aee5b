/*
 * Manages mobcit records through the generic base manager, with the NUMENR_XX record number
 * serving as their key.
 */
using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Cistern;

/// <summary>
///     Gestionnaire pour les activités citernes: mobcit.
/// </summary>
public class CisternActivityManager : AbstractManager<mobcit, uint>, ICisternActivityManager
{
    /// <summary>
    /// A null mobcit maps to key 0; otherwise its NUMENR_XX is returned.
    /// </summary>
    public override uint GetKey(mobcit? obj) => obj?.NUMENR_XX ?? 0;
}
