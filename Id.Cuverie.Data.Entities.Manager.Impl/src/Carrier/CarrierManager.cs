/*
 * Manages transp records through the generic base manager, using the NUMENR_XX record number as
 * their key.
 */
using Id.Cuverie.Data.Entities.Manager.Carrier;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Carrier;

/// <summary>
///     Gestionnaire pour les transports: transp.
/// </summary>
public class CarrierManager : AbstractManager<transp, uint>, ICarrierManager
{
    /// <summary>
    /// Returns 0 when obj is null, otherwise its record number.
    /// </summary>
    public override uint GetKey(transp? obj) => obj?.NUMENR_XX ?? 0;
}
