/*
 * Manages mceven records through the generic base manager, with the NUMENR_XX record number
 * serving as their key.
 */
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Cistern;

/// <summary>
///     Gestionnaire pour les évênements citernes: mceven.
/// </summary>
public class CisternEventManager : AbstractManager<mceven, uint>, ICisternEventManager
{
    /// <summary>
    /// A null mceven maps to key 0; otherwise its NUMENR_XX is returned.
    /// </summary>
    public override uint GetKey(mceven? obj) => obj?.NUMENR_XX ?? 0;
}
